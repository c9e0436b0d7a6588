#pragma warning disable 1591

using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.Employee.Dialogs {
    
    
    /// <summary>
    /// ColumnSetupProperties class.
    /// </summary>
    public class ColumnSetupProperties : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {

		#region Constants

		private const int OPTIONLIST_OWNER_SPECIAL		= 22061;

		#endregion
        /// <summary>
        /// pageTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        
        /// <summary>
        /// hidCurrentKey control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentKey;
        
        /// <summary>
        /// hidSelectedValues control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
        
        /// <summary>
        /// hidColListDirty control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidColListDirty;

        /// <summary>
        /// lblDetailView control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblDetailView;
        
        /// <summary>
        /// lblName control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblName;
        
        /// <summary>
        /// txtName control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtName;
        
        /// <summary>
        /// lblDescription control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblDescription;
        
        /// <summary>
        /// txtDescription control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        
        /// <summary>
        /// lblSecurity control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblSecurity;
        
        /// <summary>
        /// rbSecurity control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RadioButtonList rbSecurity;
        
        /// <summary>
        /// lblFullAccess control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblFullAccess;
        
        /// <summary>
        /// labelFullAccess control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label labelFullAccess;
        
        /// <summary>
        /// fieldFullAccess control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList fieldFullAccess;
        
        /// <summary>
        /// lblReadAccess control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblReadAccess;
        
        /// <summary>
        /// labelReadAccess control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label labelReadAccess;
        
        /// <summary>
        /// fieldReadAccess control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList fieldReadAccess;
        
        /// <summary>
        /// Table1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Table Table1;
        
        /// <summary>
        /// lblColumn control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblColumn;
        
        /// <summary>
        /// btnTabEdit control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnTabEdit;
        
        /// <summary>
        /// btnTabPreview control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnTabPreview;
        
        /// <summary>
        /// lblDefinedCol control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblDefinedCol;
        
        /// <summary>
        /// MoveUpButton control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.ImageButton MoveUpButton;
        
        /// <summary>
        /// MoveDownButton control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.ImageButton MoveDownButton;
        
        /// <summary>
        /// Table11 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Table Table11;
        
        /// <summary>
        /// cbColumnList control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.ListBox cbColumnList;
        
        /// <summary>
        /// AddButton control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button AddButton;
        
        /// <summary>
        /// DeleteButton control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button DeleteButton;
        
        /// <summary>
        /// lblSelColDetails control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblSelColDetails;
        
        /// <summary>
        /// lblContentTemp control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblContentTemp;
        
        /// <summary>
        /// MergeButton control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button MergeButton;
        
        /// <summary>
        /// txtTemplate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtTemplate;
        
        /// <summary>
        /// lblHeader control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblHeader;
        
        /// <summary>
        /// lblWidth control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblWidth;
        
        /// <summary>
        /// txtHeader control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtHeader;
        
        /// <summary>
        /// txtWidth control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtWidth;
        
        /// <summary>
        /// Table8 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Table Table8;
        
        /// <summary>
        /// Table7 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Table Table7;
        
        /// <summary>
        /// panelEdit control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel panelEdit;
        
        /// <summary>
        /// previewGrid control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Valraria.Web.UI.MaxGridBase previewGrid;
        
        /// <summary>
        /// gridframe control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl gridframe;
        
        /// <summary>
        /// panelPreview control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel panelPreview;
        
        /// <summary>
        /// panelMain control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel panelMain;
        
        /// <summary>
        /// Table6 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Table Table6;
        
        /// <summary>
        /// Table5 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Table Table5;
        
        /// <summary>
        /// OkButton control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button OkButton;
        
        /// <summary>
        /// CancelButton control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button CancelButton;
        
        /// <summary>
        /// Table2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Table Table2;
        
        /// <summary>
        /// ColumnSetupsProperties control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm ColumnSetupsProperties;
        
        private global::RenvaZa.StrResourceMgr m_StrResMgr;
        
        /// <summary>
        /// Table9 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Table Table9;
        
        private global::Valraria.Data.AddressBookMaster addressBookMaster;
                
        private global::Valraria.Data.ColumnSetupAccess oColumnSetupAccess;
        
        private global::Valraria.Data.OptionAccess oOptionAccess;
        
        private global::Valraria.Data.UserAccess userAccess;
        
        private global::Valraria.Data.GroupAccess groupAccess;
        
        private string m_sMode;
        
        /// <summary>
        /// Table4 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Table Table4;
        
        /// <summary>
        /// Table3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Table Table3;
        
        private int m_iWindowMode;
        
        private global::Valraria.Data.OptionList optList;

        private global::Valraria.Data.OptionList optReadList;

        private global::Valraria.Data.OptionList oUdfMergeFieldList;

        private string SortExpression;

        private int readOnlyMode;

        protected new global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        private void SetInterfaceStrings()
        {
            m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];

            this.pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_PROP_DIALOG_TITLE");
            this.lblDetailView.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_DETAIL_VIEW");
            this.lblName.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_NAME");
            this.lblDescription.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_DESCRIPTION");
            this.lblSecurity.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_SECURITY");
            this.lblFullAccess.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_FULL_ACCESS");
            this.lblReadAccess.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_READ_ACCESS");
            this.lblColumn.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_COLS");
            this.btnTabEdit.Text = this.Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_COL_SETUP_EDIT"));
            this.btnTabPreview.Text = this.Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_COL_SETUP_PREVIEW"));
            this.lblDefinedCol.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_DEFINED_COLS");
            this.lblSelColDetails.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_SEL_DETAILS");
            this.lblContentTemp.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_CONTENT_TEMPLATE");
            this.MergeButton.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_INSERT_FLD");
            this.lblHeader.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_HEADER");
            this.lblWidth.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_WIDTH");

            this.OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            this.AddButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_ADD");
            this.DeleteButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL");
            this.CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        }

		private string CancelScript
		{
			get
			{
				if(ViewState["vs_CancelScript"] == null)
				{
					ViewState["vs_CancelScript"] = "window.close();";
				}
				
				return ViewState["vs_CancelScript"] as string;
			}
			set
			{
				ViewState["vs_CancelScript"] = value;
			}
		}
		
		private bool ColumnSetupListDirty
		{
			get
			{
				return ViewState["__columnSetupListDirty"] == null ? false : (bool)ViewState["__columnSetupListDirty"];
			}
			set
			{
				ViewState["__columnSetupListDirty"] = value;
			}
		}

		private void MakeColumnListDirty(bool bDirty)
		{
			this.ColumnSetupListDirty = bDirty;
			hidColListDirty.Value = this.ColumnSetupListDirty.ToString();
		}

		#pragma warning disable 1591
		protected void Page_Load(object sender, System.EventArgs e)
		{
			m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];

			try
			{
				Session.Remove("columnSetupSelectionOverride");
			}
			catch(Exception)
			{
			}

			if (DoGeneralSettingsOnLoad() == false)
			{
				return;
			}

			if (!IsPostBack)
			{
				PopulateForm();
			}

			string readOnlyScript = "controlReadAccess('" + this.readOnlyMode + "');";
			this.fieldFullAccess.Attributes.Add("onchange", readOnlyScript);
			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(readOnlyScript)));

            string progressDisplayer = "ShowProgress(this)";
            cbColumnList.Attributes.Add("onchange", progressDisplayer);

			if (m_sMode.CompareTo("ADD")==0)
			{
				StaticClasses.JavaScript.DialogCaption(this, m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogCaptionAdd"));
			}
			else
			{
				StaticClasses.JavaScript.DialogCaption(this, m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogCaptionProperties"));				
			}
		}
		#pragma warning restore 1591

		private void PopulateForm()
		{
			Valraria.Data.Column oColInfo = new Valraria.Data.Column();

			#region add new column setup
			if (m_sMode.CompareTo("ADD")==0)
			{
				txtName.Text = "";
				txtDescription.Text = "";

				if (0 < m_sKey.Length)
				{
					// add next column setup, duplicating old one
					Valraria.Data.ColumnSetupList oList = oColumnSetupAccess.ReadList();
					Valraria.Data.ColumnSetup oOriginal = null;

					foreach(Valraria.Data.ColumnSetup oItem in oList)
					{
						if (oItem.Key.CompareTo(m_sKey) == 0)
						{
							oOriginal = oItem;

							if (oOriginal.Owner.ToString().Length == 0)
							{
								this.rbSecurity.SelectedIndex = 0;
							}
							else
							{
								this.rbSecurity.SelectedIndex = 1;
							}

							string ownerName = "";
							string readAccessName = "";
							if ("" != oOriginal.Owner.Value)
							{
								try
								{
									ownerName = userAccess.GetUsersFriendlyNameByKey(oOriginal.Owner.Value);
									if ("" == ownerName)
									{
										ownerName = groupAccess.GetGroup(oOriginal.Owner.Value).Name.Value;
										if ("" != ownerName)
										{
											ownerName = "[" + ownerName + "]";
										}
									}
								}
								catch (Exception)
								{
									ownerName = m_StrResMgr.GetString(-1,"MNU_REMOVED");
								}
							}
							if ("" != oOriginal.ReadAccess.Value)
							{
								try
								{
									readAccessName = userAccess.GetUsersFriendlyNameByKey(oOriginal.ReadAccess.Value);
									if ("" == readAccessName)
									{
										readAccessName = groupAccess.GetGroup(oOriginal.ReadAccess.Value).Name.Value;
										if ("" != readAccessName)
										{
											readAccessName = "[" + readAccessName + "]";
										}
									}
								}
								catch (Exception)
								{
									readAccessName = m_StrResMgr.GetString(-1,"MNU_REMOVED");
								}
							}
							
							optList = oOptionAccess.ReadList(OPTIONLIST_OWNER_SPECIAL, "", "", 0, true);
							optReadList = oOptionAccess.ReadList(oOriginal.ReadAccess, true);

							FillCombo(optList, fieldFullAccess, ownerName);
							FillCombo(optReadList, fieldReadAccess, readAccessName);

							// Set the maximum input length for txtName
							txtName.MaxLength = oOriginal.Name.MaximumCharacters;
							
							// Set the maximum input length for txtHeader
							txtHeader.MaxLength = oColInfo.Header.MaximumCharacters;
							
							// Set the maximum input length for txtDescription
							txtDescription.MaxLength = 2047;

							Valraria.Data.ColumnList oColList = oColumnSetupAccess.ReadColumnList(m_sKey);							
							Session["currentColumnListForEdit"] = oColList;

							break;
						}
					}

					m_sKey = "";
				}
				else
				{
					// Add first column setup
					Valraria.Data.ColumnSetup oOriginal = new Valraria.Data.ColumnSetup();
					oOriginal.SetFieldLabels();

					oOptionAccess.ReadList(oOriginal.Owner, true);				

					rbSecurity.SelectedIndex = 1;

					string ownerName = "";
					string readAccessName = "";
					if ("" != oOriginal.Owner.Value)
					{
						try
						{
							ownerName = userAccess.GetUsersFriendlyNameByKey(oOriginal.Owner.Value);
							if ("" == ownerName)
							{
								ownerName = groupAccess.GetGroup(oOriginal.Owner.Value).Name.Value;
								if ("" != ownerName)
								{
									ownerName = "[" + ownerName + "]";
								}
							}
						}
						catch (Exception)
						{
							ownerName = m_StrResMgr.GetString(-1,"MNU_REMOVED");
						}
					}
					else
					{
						ownerName = ((Valraria.Data.User)Session["loggedInUser"]).ToString();
					}
										
					if ("" != oOriginal.ReadAccess.Value)
					{
						try
						{
							readAccessName = userAccess.GetUsersFriendlyNameByKey(oOriginal.ReadAccess.Value);
							if ("" == readAccessName)
							{
								readAccessName = groupAccess.GetGroup(oOriginal.ReadAccess.Value).Name.Value;
								if ("" != readAccessName)
								{
									readAccessName = "[" + readAccessName + "]";
								}
							}
						}
						catch (Exception)
						{
							readAccessName = m_StrResMgr.GetString(-1,"MNU_REMOVED");
						}
					}
					else
					{
						readAccessName = ((Valraria.Data.User)Session["loggedInUser"]).ToString();
					}

					optList = oOptionAccess.ReadList(OPTIONLIST_OWNER_SPECIAL, "", "", 0, true);
					// Set the maximum input length for txtName
					txtName.MaxLength = oOriginal.Name.MaximumCharacters;

					optReadList = oOptionAccess.ReadList(oOriginal.ReadAccess, true);

					FillCombo(optList, fieldFullAccess, ownerName);
					FillCombo(optReadList, fieldReadAccess, readAccessName);

					// Set the maximum input length for txtHeader
					txtHeader.MaxLength = oColInfo.Header.MaximumCharacters;
					
					// Set the maximum input length for txtDescription
					txtDescription.MaxLength = 2047;

					Valraria.Data.ColumnList oColList = new Valraria.Data.ColumnList();
					Session["currentColumnListForEdit"] = oColList;
				}
			}
				#endregion add column
				#region edit existing
			else if(m_sMode.CompareTo("PROP")==0)
			{
				Valraria.Data.ColumnSetupList oList = oColumnSetupAccess.ReadList();
				Valraria.Data.ColumnSetup oOriginal = null;

				foreach(Valraria.Data.ColumnSetup oItem in oList)
				{
					if (oItem.Key.CompareTo(m_sKey) == 0)
					{
						oOriginal = oItem;

						txtName.Text = oOriginal.Name.ToString();
						txtDescription.Text = oOriginal.Description.Value;
						
						if (oOriginal.Owner.ToString().Length == 0)
						{
							this.rbSecurity.SelectedIndex = 0;
						}
						else
						{
							this.rbSecurity.SelectedIndex = 1;
						}

						string ownerName = "";
						string readAccessName = "";

						if ("" != oOriginal.Owner.Value)
						{
							try
							{
								ownerName = userAccess.GetUsersFriendlyNameByKey(oOriginal.Owner.Value);
								if ("" == ownerName)
								{
									ownerName = groupAccess.GetGroup(oOriginal.Owner.Value).Name.Value;
									if ("" != ownerName)
									{
										ownerName = "[" + ownerName + "]";
									}
								}
							}
							catch (Exception)
							{
								ownerName = m_StrResMgr.GetString(-1,"MNU_REMOVED");
							}
						}

						if ("" != oOriginal.ReadAccess.Value)
						{
							try
							{
								readAccessName = userAccess.GetUsersFriendlyNameByKey(oOriginal.ReadAccess.Value);
								if ("" == readAccessName)
								{
									readAccessName = groupAccess.GetGroup(oOriginal.ReadAccess.Value).Name.Value;
									if ("" != readAccessName)
									{
										readAccessName = "[" + readAccessName + "]";
									}
								}
							}
							catch (Exception)
							{
								readAccessName = m_StrResMgr.GetString(-1,"MNU_REMOVED");
							}
						}
						
						optList = oOptionAccess.ReadList(OPTIONLIST_OWNER_SPECIAL, oOriginal.Owner.FieldName, oOriginal.Owner.Value, 0, false);//"Security.Owner...
						optReadList = oOptionAccess.ReadList(oOriginal.ReadAccess);

						FillCombo(optList, fieldFullAccess, ownerName);
						FillCombo(optReadList, fieldReadAccess, readAccessName);

						// Set the maximum input length for txtName
						txtName.MaxLength = oOriginal.Name.MaximumCharacters;
						
						// Set the maximum input length for txtHeader
						txtHeader.MaxLength = oColInfo.Header.MaximumCharacters;
						
						// Set the maximum input length for txtDescription
						txtDescription.MaxLength = 2047;

						Valraria.Data.ColumnList oColList = oColumnSetupAccess.ReadColumnList(m_sKey);
						Session["currentColumnListForEdit"] = oColList;

						break;
					}
				}

				if (null == oOriginal)
				{
					Controls.Clear();
					SessionVars.AlertAndClose(this, this.Server.HtmlDecode(m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorMissing")));
					return;
				}
			}
				#endregion edit existing
				#region set default open view
			if (!IsPostBack)
			{
				SelectTab(0, false);
			}			
				#endregion set default open view
		}

		#region helpers
		private void AddNewColumn()
		{
			Valraria.Data.ColumnList oColList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];

			Valraria.Data.Column oCol = new Valraria.Data.Column();
			oCol.ColumnSetupId.Value = 999; // placeholder, bogus
			oCol.Header.Value = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_NEW_COL");
			oCol.Width.Value = 15;								
			oCol.ColumnId.Value = oColList.Values.Count + 1;							
			oCol.ComposeKey();

			oColList.Add(GetColumnKey(oCol.ColumnId.Value), oCol);
			Session["currentColumnListForEdit"] = oColList;
		}

		private bool DoGeneralSettingsOnLoad()
		{
			try
			{
				// Fetch this user's DB and access info from ASP.NET session variable.
				String sDbLoginStr = Session["loginString"].ToString();				
				addressBookMaster = (Valraria.Data.AddressBookMaster)Session["maxAb"];
				oColumnSetupAccess = addressBookMaster.CreateColumnSetupAccess(sDbLoginStr);
				oColumnSetupAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
				oOptionAccess = addressBookMaster.CreateOptionAccess(sDbLoginStr);
				oOptionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
				Session["__optionAccessUserCache"] = oOptionAccess.GetSortedUserList();
				userAccess = addressBookMaster.CreateUserAccess(sDbLoginStr);
				groupAccess = addressBookMaster.CreateGroupAccess(sDbLoginStr); 

				// Find our Portal name from the session variable (used for setting images paths).
				Images.SetPortalFolderName(Session["PortalRootName"].ToString());


				string sScript = "<script>\r\n"
								+"\t\t\t\t\tfunction allowPostback(v) {\r\n"
								+"\t\t\t\t\t\tif (!v && document.all)\r\n"
								+"\t\t\t\t\t\t\tevent.returnValue = false;\r\n\r\n"
								+"\t\t\t\t\t\treturn v;\r\n"
								+"\t\t\t\t\t}\r\n"
								+"\t\t\t\t\t</script>";

				RegisterStartupScript("allowPostback", sScript);

				string sScript1 = "<script>\r\n"
					+"\t\t\t\t\tfunction copySelectedValues() {\r\n"
					+"\t\t\t\t\t\tvar callee = dialogArguments;\r\n"
					+"\t\t\t\t\t\tvar myhidden = callee.document.getElementById('hidSelectedValues').value;\r\n"
					+"\t\t\t\t\t\tdocument.getElementById('hidSelectedValues').value = myhidden;\r\n"
					+"\t\t\t\t\t}\r\n"
					+"\t\t\t\t\t</script>";

				RegisterStartupScript("selectedValues", sScript1);

				// Register exterior checkValues() to onClick event for btnOk.
				// DT495: need to explicitly check for trim(txtName).  note that strName is singular,
				string strName = "<script>function checkForMandatoryName(){"
					+ "bOk = false;"
					+ " if ('' == trim(document.getElementById('txtName').value))"
					+ "{alert('" + m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorNameMandatory") + "'); document.getElementById('txtName').focus();}"
					+ " else {bOk = true;}"										
					+ " return bOk;}</script>";

				//DT1063
				string strDescription = "<script>function checkForDescriptionCharacterCount(){"
					+ "return true; bOk = false;"
					+ " if (2047 < document.getElementById('txtDescription').value.length)"
					+ "{alert('" + m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorDescriptionTooLong") + "'); document.getElementById('txtDescription').focus();}"
					+ " else {bOk = true;}"										
					+ " return bOk;}</script>";	
				
				RegisterStartupScript("checkForMandatoryName", strName);

				// DT 1102
				RegisterStartupScript("checkForDescriptionCharacterCount", strDescription);

                //EV16551 minimum columns require check
                string s_MsgViewNeedOneColumn = m_StrResMgr.GetString(-1, "MSG_COL_SETUP_VIEW_NONE_COL_ADDED");
                string strMinimumColumns = "<script>function onOkButton(){"
                    + "bOk = false; copySelectedValues();"
                    + " if (checkForMandatoryName() && checkForDescriptionCharacterCount() && checkForMinimumColumns(\"" + s_MsgViewNeedOneColumn + "\"))"
                    + "{bOk = true;}"
                    + " return allowPostback(bOk);}</script>";
                RegisterStartupScript("onOkButton", strMinimumColumns);
				string strCancel = "<script>function onCancelAndRefresh(x) {window.returnValue=x;window.close();return false;}</script>";
				RegisterStartupScript("onCancelAndRefresh_decl", strCancel);

				// DT 1839
				string strLimitNumberColumns = "<script>function onAddButton(){"
					+ "bOk = false; copySelectedValues();"
					+ " if (99 > document.getElementById('cbColumnList').options.length)"
					+ "{bOk = true;}"
					+ " else "
					+ "{alert('" + m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorTooManyColumns") + "');}"
					+ " return allowPostback(bOk);}</script>";
				RegisterStartupScript("onAddButton", strLimitNumberColumns);

				string sOkOnClick = "onOkButton();";
				string sCancelOnClick = "window.close();";
				string sAddOnClick = "onAddButton();";

				OkButton.Attributes.Add("onclick", sOkOnClick);

				// DT 3378 don't want to take off 
				if (null == CancelButton.Attributes["onclick"]
					|| 0 > CancelButton.Attributes["onclick"].IndexOf("onCancelAndRefresh"))
				{
					CancelButton.Attributes.Add("onclick", sCancelOnClick);
				}															

				AddButton.Attributes.Add("onclick", sAddOnClick);
				
				m_sMode = "";
				m_sKey = "";
				m_iWindowMode = 0;
				try
				{
					m_sMode = Request.QueryString["mode"].ToString();
				}
				catch(Exception)
				{
				}

				try
				{
					m_sKey = Server.UrlDecode(Request.QueryString["key"].ToString()).Replace("&plus;","+");
					if( 0 == m_sKey.IndexOf("READ"))
					{
						this.readOnlyMode = 1;

						txtName.Enabled = false;
						txtDescription.Enabled = false;
						fieldFullAccess.Enabled = false;
						fieldReadAccess.Enabled = false;
						btnTabEdit.Enabled = false;
						MoveUpButton.Enabled = false;
						MoveDownButton.Enabled = false;
						AddButton.Enabled = false;
						DeleteButton.Enabled = false;
						MergeButton.Enabled = false;
						txtTemplate.Enabled = false;
						txtHeader.Enabled = false;
						txtWidth.Enabled = false;
						OkButton.Enabled = false;
						
						m_sKey = m_sKey.Substring(4, m_sKey.Length - 4);
					}
					else if(0 == m_sKey.IndexOf("FULL") || 0 == m_sKey.IndexOf("NOAC"))
					{
						m_sKey = m_sKey.Substring(4, m_sKey.Length - 4);
					}
				}
				catch(Exception)
				{
				}

				// DT 4239
				string sOnPreviewOnClick = string.Format("onPreview('{0}', '{1}', {2})", m_StrResMgr.GetString(-1, "MSG_COL_SETUP_VIEW_SAVE_BEFORE_PREVIEW"), s_MsgViewNeedOneColumn, this.readOnlyMode);
				btnTabPreview.Attributes.Add("onclick", sOnPreviewOnClick);

				try
				{
					m_iWindowMode = int.Parse(Request.QueryString["wm"].ToString());
				}
				catch(Exception)
				{
				}

				MergeButton.Attributes.Add("onclick", "return callMergeFieldDlg('" + Convert.ToString(m_iWindowMode) + "');");

				switch(m_iWindowMode)
				{
					case 1:
						oUdfMergeFieldList = oColumnSetupAccess.ReadAbEntryUdfColumnSetupMergeFields();
						break;
					case 2:
						oUdfMergeFieldList = oColumnSetupAccess.ReadOpportunityUdfColumnSetupMergeFields();
						break;
					case 3:
						oUdfMergeFieldList = oColumnSetupAccess.ReadCSCaseUdfColumnSetupMergeFields();
						break;
					case 4:
						oUdfMergeFieldList = oColumnSetupAccess.ReadCampaignUdfColumnSetupMergeFields();
						break;
					case 5:
						oUdfMergeFieldList = oColumnSetupAccess.ReadTaskUdfColumnSetupMergeFields();
						break;
					default:
						oUdfMergeFieldList = new Valraria.Data.OptionList();
						break;
				}

			}
			catch (System.UnauthorizedAccessException)
			{
				StaticClasses.JavaScript.CloseWindow(this, "sessionexpired");
				return false;
			}			
			catch (System.Exception)
			{
				StaticClasses.JavaScript.CloseWindow(this, "exception");
				return false;
			}

			return true;
		}
		
		private Valraria.Data.ColumnList ComposeColumnList()
		{
			return (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];
		}
		#endregion

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			SetInterfaceStrings();

			InitializeComponent();
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			
			this.btnTabEdit.Click += new System.EventHandler(this.btnTabEdit_Click);
			this.btnTabPreview.Click += new System.EventHandler(this.btnTabPreview_Click);			
			this.cbColumnList.SelectedIndexChanged += new System.EventHandler(this.cbColumnList_SelectedIndexChanged);

			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			this.MoveUpButton.Click += new System.Web.UI.ImageClickEventHandler(this.MoveUpButton_Click);
			this.MoveDownButton.Click += new System.Web.UI.ImageClickEventHandler(this.MoveDownButton_Click);

			this.previewGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.previewGrid_SortCommand);

			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion

		private int GetObjectType()
		{
			int iRetvalue = (int) Valraria.Data.ColumnSetup.ObjectTypeType.ADDRESSBOOK;

			switch(m_iWindowMode)
			{
				case 1:
					iRetvalue = (int) Valraria.Data.ColumnSetup.ObjectTypeType.ADDRESSBOOK;
					break;
				case 2:
					iRetvalue = (int) Valraria.Data.ColumnSetup.ObjectTypeType.OPPORTUNITY;
					break;
				case 3:
					iRetvalue = (int) Valraria.Data.ColumnSetup.ObjectTypeType.CSCASE;
					break;
				case 4:
					iRetvalue = (int) Valraria.Data.ColumnSetup.ObjectTypeType.CAMPAIGN;
					break;
				case 5:
					iRetvalue = (int) Valraria.Data.ColumnSetup.ObjectTypeType.TASK;
					break;
				default:
					iRetvalue = (int) Valraria.Data.ColumnSetup.ObjectTypeType.ADDRESSBOOK;
					break;
			}

			return iRetvalue;
		}

		private void OkButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.SaveEditTabToSession();
				string sCurrentKey = CommitColumnSetupToDatabase();

				// DT 2609
				if(sCurrentKey == (Session["CurrentColSetupKey"] as string))
				{
					Session["ForceABRead"] = true;
					Session["ForceCSRead"] = true;
				}

				Session.Remove("CurrentColSetupKey");

				// refresh dropdown
				StaticClasses.JavaScript.CloseWindow(this, sCurrentKey);
			}
			catch(InvalidIntegerInputException exc)
			{
				SessionVars.Alert(this, exc.Message);
			}
		}

		private string CommitColumnSetupToDatabase()
		{
			string sCurrentKey = "";
		
			// DT2462
			Valraria.Data.ColumnList oColList = this.ComposeColumnList();
			if (0 == oColList.Values.Count)
			{
				return sCurrentKey;
			}

			if ((m_sMode.CompareTo("ADD") == 0) && (hidCurrentKey.Value.Length == 0))
			{
				//Adding a new view
				if(0 < txtName.Text.Length)
				{
					Valraria.Data.ColumnSetup oColSetup = new Valraria.Data.ColumnSetup();
					oColSetup.SetFieldLabels();
					oColSetup.Name.Value = txtName.Text;
					oColSetup.Description.Value = txtDescription.Text;

					if (rbSecurity.SelectedValue.ToString().Length == 0)
					{
						oColSetup.Owner.Value = ""; //always everyone, just allow people to read the data from the view
					}
					else
					{
						oColSetup.Owner.Value = ((Valraria.Data.User)Session["loggedInUser"]).Key;
					}

					if(fieldFullAccess.SelectedValue.ToString().Length == 0)
					{
						oColSetup.Owner.Value = "";
					}
					else if(fieldFullAccess.SelectedValue.ToString().CompareTo("*") != 0)
					{
						oColSetup.Owner.Value = fieldFullAccess.SelectedValue.ToString();
					}

					if(fieldReadAccess.SelectedValue.ToString().Length == 0)
					{
						oColSetup.ReadAccess.Value = "";
					}
					else if(fieldReadAccess.SelectedValue.ToString().CompareTo("*") != 0)
					{
						oColSetup.ReadAccess.Value = fieldReadAccess.SelectedValue.ToString();
					}

					oColSetup.ObjectType.Value = this.GetObjectType();						

					oColumnSetupAccess.Insert(oColSetup);
					
					Valraria.Data.ColumnList oCols = this.ComposeColumnList();
					hidCurrentKey.Value = oColSetup.Key;
                    oColumnSetupAccess.UpdateColumnList(oColSetup.Key, oCols);

					Session["columnSetupSelectionOverride"] = oColSetup.Key;					
					sCurrentKey = oColSetup.Key;
				}
			}
			else
				//If view already exists,then modify the view
			{
				Valraria.Data.ColumnSetupList oList = oColumnSetupAccess.ReadList();

				if(0 < hidCurrentKey.Value.Length)
				{
					m_sKey = hidCurrentKey.Value;
				}

				foreach(Valraria.Data.ColumnSetup oItem in oList)
				{
					if (oItem.Key.CompareTo(m_sKey) == 0)
					{
						if(0 < txtName.Text.Length)
						{//name check against Null
							if(oItem.Name.Value.CompareTo(txtName.Text) != 0)//check to see if need to change name
							{
								oItem.Name.Value=txtName.Text;
							}
						}
						oItem.Description.Value = txtDescription.Text;
						
						if(fieldFullAccess.SelectedValue.ToString().Length == 0)
						{
							oItem.Owner.Value = "";
						}
						else if(fieldFullAccess.SelectedValue.ToString().CompareTo("*") != 0)
						{
							oItem.Owner.Value = fieldFullAccess.SelectedValue.ToString();
						}
						if(fieldReadAccess.SelectedValue.ToString().Length == 0)
						{
							oItem.ReadAccess.Value = "";
						}
						else if(fieldReadAccess.SelectedValue.ToString().CompareTo("*") != 0)
						{
							oItem.ReadAccess.Value = fieldReadAccess.SelectedValue.ToString();
						}

						oItem.ObjectType.Value = this.GetObjectType();						

						oColumnSetupAccess.Update(oItem);
						
						Valraria.Data.ColumnList oCols = this.ComposeColumnList();
                        oColumnSetupAccess.UpdateColumnList(oItem.Key, oCols);
						sCurrentKey = oItem.Key;
						break;
					}												
				}
			}
			
			// DT2609
			Session["ForceABRead"] = true;
			Session["ForceCSRead"] = true;

			CancelButton.Attributes["onclick"] = string.Format("return onCancelAndRefresh(\"{0}\");", sCurrentKey);

			MakeColumnListDirty(false);

			return sCurrentKey;
		}

		/// <summary>
		/// Do not changed DT2972
		/// </summary>
		private string ConvertTextToValrariaDataMerge(string s, ref bool bIsIconDefined)
		{
			string sRetString = s;

			bIsIconDefined = false;
			Valraria.Data.OptionList oMergeFieldList = null;
			bool bNamesMayRequireCorrection = false;

			switch(this.m_iWindowMode)
			{
				case 1:
					oMergeFieldList = Valraria.Data.Column.GetAbEntryMergeFieldList();
					CorrectFieldNames(this, ref oMergeFieldList);
					bNamesMayRequireCorrection = true;
					break;
				case 2:
					oMergeFieldList = Valraria.Data.Column.GetOpportunityMergeFieldList();
					break;
				case 3:
					oMergeFieldList = Valraria.Data.Column.GetCSCaseMergeFieldList();
					break;
				case 4:
					oMergeFieldList = Valraria.Data.Column.GetCampaignMergeFieldList();
					break;
				case 5:
					oMergeFieldList = Valraria.Data.Column.GetTaskMergeFieldList();
					break;
				default:
					return sRetString;
			}

			foreach(Valraria.Data.Option oMergeField in oMergeFieldList)
			{
				sRetString = sRetString.Replace("[" + oMergeField.DisplayValue + "]", "{" + oMergeField.FieldValue + "}");
			}

			// DT 1620 & DT 3085
			foreach(Valraria.Data.Option oMergeField in oUdfMergeFieldList)
			{
				sRetString = sRetString.Replace("[" + oMergeField.DisplayValue + "]", "{" + oMergeField.FieldValue + "}");
			}
			
			if (bNamesMayRequireCorrection)
			{
				if (-1 < sRetString.IndexOf(m_StrResMgr.GetString(-1, "GEN_COL_SETUP_ENTRY_TYPE_ICON")))
				{
					bIsIconDefined = true;
					sRetString = sRetString.Replace(m_StrResMgr.GetString(-1, "GEN_COL_SETUP_ENTRY_TYPE_ICON"), "");
				}
			}

			return sRetString;
		}

		/// <summary>
		/// Support for internationalization DT2902
		/// </summary>
        public static void CorrectFieldNames(Page oPage, ref Valraria.Data.OptionList oFieldList)
        {
			for (int iter = 0; iter < oFieldList.Count; iter++)
			{
				Valraria.Data.Option oOption = oFieldList.Item(iter);
				if (oOption.FieldValue.CompareTo("U.59900") == 0)
				{
					// support internationalization DT3686
					Valraria.Data.DetailFieldAccess oUdf = ((Valraria.Data.AddressBookMaster)oPage.Session["maxAb"]).CreateDetailFieldAccess(oPage.Session["loginString"].ToString());
					oUdf.SetObjectCulture(MaxData.GetPortalCultureString());
					Valraria.Data.Option oNewOption = new Valraria.Data.Option(oOption.OptionListId,  oUdf.ReadMaxExchangeDistributionFieldName(), "U.59900", "4");
					oFieldList.RemoveAt(iter);
					oFieldList.Add(oNewOption);
					break;
				}
			}
		}

		/// <summary>
		/// Do not change DT2972
		/// </summary>
		private string ConvertTextFromValrariaDataMerge(string s, bool bIsIconDefined)
		{
			string sRetString = s;
			
			Valraria.Data.OptionList oMergeFieldList = null;
			bool bNamesMayRequireCorrection = false;
			switch(this.m_iWindowMode)
			{
				case 1:
					oMergeFieldList = Valraria.Data.Column.GetAbEntryMergeFieldList();
					CorrectFieldNames(this, ref oMergeFieldList);
					bNamesMayRequireCorrection = true;
					break;
				case 2:
					oMergeFieldList = Valraria.Data.Column.GetOpportunityMergeFieldList();
					break;
				case 3:
					oMergeFieldList = Valraria.Data.Column.GetCSCaseMergeFieldList();
					break;
				case 4:
					oMergeFieldList = Valraria.Data.Column.GetCampaignMergeFieldList();
					break;
				case 5:
					oMergeFieldList = Valraria.Data.Column.GetTaskMergeFieldList();
					break;
				default:
					return sRetString;
			}

			foreach(Valraria.Data.Option oMergeField in oMergeFieldList)
			{
				sRetString = sRetString.Replace("{" + oMergeField.FieldValue + "}", "[" + oMergeField.DisplayValue + "]");
			}

			// DT 1620 & 3085
			foreach(Valraria.Data.Option oMergeField in oUdfMergeFieldList)
			{
				sRetString = sRetString.Replace("{" + oMergeField.FieldValue + "}", "[" + oMergeField.DisplayValue + "]");
			}
			
			if (bNamesMayRequireCorrection)
			{
				// DT 3244
				if (bIsIconDefined)
				{
					sRetString = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_ENTRY_TYPE_ICON") + sRetString;
				}
			}

			return sRetString;
		}

		private void DisplayValuesForSelectedColumn()
		{
			// first reset the edit tab
			txtTemplate.Text = "";
			txtHeader.Text = "";
			txtWidth.Text = "";

			try
			{
				Valraria.Data.ColumnList oColList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];

				if (1 == this.readOnlyMode) 
				{
					txtTemplate.Enabled = false;
					txtHeader.Enabled = false;
					txtWidth.Enabled = false;
					DeleteButton.Enabled = false;
					MergeButton.Enabled = false;
					MoveUpButton.Enabled = false;
					MoveDownButton.Enabled = false;
				}
				else
				{
					
					if ( 0 == oColList.Values.Count )
					{
						txtTemplate.Enabled = false;
						txtHeader.Enabled = false;
						txtWidth.Enabled = false;
						DeleteButton.Enabled = false;
						MergeButton.Enabled = false;
						cbColumnList.Enabled = false;
						MoveUpButton.Enabled = false;
						MoveDownButton.Enabled = false;
					}
					else
					{
						txtTemplate.Enabled = true;
						txtHeader.Enabled = true;
						txtWidth.Enabled = true;
						DeleteButton.Enabled = true;
						MergeButton.Enabled = true;
						cbColumnList.Enabled = true;
						MoveUpButton.Enabled = ( 0 < cbColumnList.SelectedIndex) ? true : false;
						MoveDownButton.Enabled = ( (cbColumnList.Items.Count - 1) > cbColumnList.SelectedIndex) ? true : false; 
					}
				}

				string sColKey = cbColumnList.SelectedValue;
				foreach(Valraria.Data.Column oCol in oColList.Values)
				{
					if(sColKey.CompareTo(oCol.Key) == 0)
					{
						string sColumnText = oCol.Text.Value;
						if (oCol.Text.Value.Contains("{U.60028}"))
						{
							sColumnText = sColumnText.Replace("{U.60028}", "{S.ProductName}");
						}
						if (oCol.Text.Value.Contains("{U.60025}"))
						{
							sColumnText = sColumnText.Replace("{U.60025}", "{S.CategoryName}");
						}

						txtTemplate.Text = ConvertTextFromValrariaDataMerge(sColumnText, oCol.IncludeIcon.Value);
						txtHeader.Text = oCol.Header.Value;
						txtWidth.Text = oCol.Width.Value.ToString();

						Session["currentColumnKeyForEdit"] = sColKey;

						break;
					}
				}
			}
			catch(Exception)
			{
				// do nothing if there are no columns defined
			}
		}

		private void LoadEditTabFromSession()
		{
			// first reset the edit tab
			txtTemplate.Text = "";
			txtHeader.Text = "";
			txtWidth.Text = "";
			cbColumnList.Items.Clear();

			try
			{
				Valraria.Data.ColumnList oColList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];
				
				string sColKey = "";
				try
				{
					sColKey = Session["currentColumnKeyForEdit"].ToString();
				}
				catch(Exception)
				{
				}

				// now set columns list box and template based on current values			
				bool bAlreadySelected = false;
				System.Web.UI.WebControls.ListItem li;
				foreach(Valraria.Data.Column oCol in oColList.Values)
				{
					li = new System.Web.UI.WebControls.ListItem(oCol.Header.Value, oCol.Key);
					li.Selected = false;

					if (!bAlreadySelected && oCol.Key.CompareTo(sColKey) == 0)
					{
						li.Selected = true;
						bAlreadySelected = true;
					}

					this.cbColumnList.Items.Add(li);
				}
				
				
				// if columns but none is selected, default to first one
				if (!bAlreadySelected 
					&& 0 < this.cbColumnList.Items.Count)
				{
					cbColumnList.SelectedIndex = 0;
				}
				
				DisplayValuesForSelectedColumn();
			}
			catch(Exception)
			{

			}
		}

		private void LoadPreviewTabFromSession()
		{
			// check that we can display this information
			bool bCanLoad = false;
			string sKeyForGrid = "";
			try
			{
				sKeyForGrid = Session["columnSetupPreviewKey"].ToString();
			}
			catch(Exception)
			{
				sKeyForGrid = "";
			}

			try
			{
				Valraria.Data.MxKey oKey = new Valraria.Data.MxKey(sKeyForGrid);
				switch(m_iWindowMode)
				{
					case 1:
						bCanLoad = oKey.IsForObject("AbEntry") || oKey.IsForObject("Company") || oKey.IsForObject("Individual") || oKey.IsForObject("Contact");
						break;
					case 2:
						bCanLoad = oKey.IsForObject("Opportunity");
						break;
					case 3:
						bCanLoad = oKey.IsForObject("CSCase");
						break;
					case 4:		
						bCanLoad = oKey.IsForObject("Campaign");
						break;
					case 5:
						bCanLoad = oKey.IsForObject("Task");
						break;
					default:
						return;
				}
			}
			catch(Exception)
			{
				bCanLoad = false;
			}

			if (bCanLoad)
			{
				string sKey = Search.KEY(sKeyForGrid);
				if ("" == m_sKey)
				{
					m_sKey = hidCurrentKey.Value;
				}
				System.Data.DataTable oDataView = null;
				switch(m_iWindowMode)
				{
					case 1:
						oDataView = oColumnSetupAccess.ReadAbEntryView(m_sKey, sKey, 1, MaxData.GetPortalCultureString((System.Web.UI.Page)this), MaxData.GetUsersAndGroupsHashForGrids((System.Web.UI.Page)this, oColumnSetupAccess));
						// DT 2154
						previewGrid.ColumnSetupList = (Valraria.Data.ColumnSetupList)oColumnSetupAccess.ReadAbEntryColumnSetupList();
						break;
					case 2:
						oDataView = oColumnSetupAccess.ReadOpportunityView(m_sKey, sKey, 1, MaxData.GetPortalCultureString((System.Web.UI.Page)this), MaxData.GetUsersAndGroupsHashForGrids((System.Web.UI.Page)this, oColumnSetupAccess));
						// DT 2154
						previewGrid.ColumnSetupList = (Valraria.Data.ColumnSetupList)oColumnSetupAccess.ReadOpportunityColumnSetupList();
						break;
					case 3:
						oDataView = oColumnSetupAccess.ReadCSCaseView(m_sKey, sKey, 1, MaxData.GetPortalCultureString((System.Web.UI.Page)this), MaxData.GetUsersAndGroupsHashForGrids((System.Web.UI.Page)this, oColumnSetupAccess));
						// DT 2154
						previewGrid.ColumnSetupList = (Valraria.Data.ColumnSetupList)oColumnSetupAccess.ReadCSCaseColumnSetupList();
						break;
					case 4:		
						oDataView = oColumnSetupAccess.ReadCampaignView(m_sKey, sKey, 1, MaxData.GetPortalCultureString((System.Web.UI.Page)this), MaxData.GetUsersAndGroupsHashForGrids((System.Web.UI.Page)this, oColumnSetupAccess));
						// DT 2154
						previewGrid.ColumnSetupList = (Valraria.Data.ColumnSetupList)oColumnSetupAccess.ReadCampaignColumnSetupList();
						break;
					// DT 1439
					// DT 1619
					case 5:
						oDataView = oColumnSetupAccess.ReadTaskView(m_sKey, sKey, 1, MaxData.GetPortalCultureString((System.Web.UI.Page)this), MaxData.GetUsersAndGroupsHashForGrids((System.Web.UI.Page)this, oColumnSetupAccess), false);
						// DT 2154
						previewGrid.ColumnSetupList = (Valraria.Data.ColumnSetupList)oColumnSetupAccess.ReadTaskColumnSetupList();
						break;
					default:
						return;
				}

				previewGrid.ColumnList = (Valraria.Data.ColumnList)oColumnSetupAccess.ReadColumnList(m_sKey);
				previewGrid.ColumnSetupList = new Valraria.Data.ColumnSetupList();

				this.previewGrid.DataSource = oDataView.DefaultView;
				// specifically excluded from the function DataGridViewStateOff, which is set to be called
				// from MultiColSortAbEntry's set ReadOnly
				previewGrid.EnableViewState = true; 
				previewGrid.MakeClickable = false; //underline from url being active.	
				// for orders by button only
				previewGrid.HideSortingColumns = true;
				this.previewGrid.DataBind();
				
				previewGrid.ResetCurrentRow(this.SortExpression);
			}
		}
		
		private void SaveEditTabToSession()
		{
			try
			{
				Valraria.Data.ColumnList oColList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];
				
				string sColKey = "";
				try
				{
					sColKey = Session["currentColumnKeyForEdit"].ToString();
				}
				catch(Exception)
				{
				}



				foreach(Valraria.Data.Column oCol in oColList.Values)
				{
					if(sColKey.CompareTo(oCol.Key) == 0)
					{
						bool bIsIconDefined = false;
						oCol.Text.Value = ConvertTextToValrariaDataMerge(txtTemplate.Text, ref bIsIconDefined);
						// DT 3244
						oCol.IncludeIcon.Value = bIsIconDefined;
						oCol.Header.Value = txtHeader.Text;
						
						// DT 2565
						try
						{
							int iVal =  Convert.ToInt32(Math.Floor(double.Parse(txtWidth.Text)));
							if(250 < iVal)
							{
								iVal = 250;
							}
							if(0 >= iVal)
							{
								iVal = 15;
							}
							oCol.Width.Value =  iVal;
						}
						catch
						{
							throw new InvalidIntegerInputException("width");
						}

						break;
					}
				}

				Session["currentColumnListForEdit"] = oColList;
			}			
			catch(InvalidIntegerInputException exc)
			{
				throw exc;
			}
			catch(Exception)
			{
			}			
		}

		private void SelectTab(int iTabId, bool bSaveCurrentTab)
		{
			try
			{
				if(bSaveCurrentTab && panelEdit.Visible)
				{
					SaveEditTabToSessionAndRedraw();
					if(1 == iTabId)
					{
						CommitColumnSetupToDatabase();
					}
				}
				
				LoadTabFromSession(iTabId);

				// toggle between the tabs
				// DT2371
				panelEdit.Visible = (0 == iTabId) ? true : false;
				btnTabEdit.CssClass = (iTabId == 0) ? "subTabSelected" : "subTab";
											
				panelPreview.Visible = (1 == iTabId) ? true : false;
				btnTabPreview.CssClass = (1 == iTabId) ? "subTabSelected" : "subTab";
			}
			catch(InvalidIntegerInputException exc)
			{
				SessionVars.Alert(this, exc.Message);
			}			
		}

		private void LoadTabFromSession(int iTabId)
		{
			if(0 == iTabId)
			{
				LoadEditTabFromSession();
			}
			else if(1 == iTabId)
			{
				LoadPreviewTabFromSession();
			}
		}
		

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
		}

		private void btnTabEdit_Click(object sender, System.EventArgs e)
		{
			SelectTab(0, true);
		}

		private void btnTabPreview_Click(object sender, System.EventArgs e)
		{
			// DT2472 : preview on demand.  key is missing b/c col reset is happening 
			SelectTab(1, true);
		}

		private void cbColumnList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.SaveEditTabToSessionAndRedraw();
		}

		private void SaveEditTabToSessionAndRedraw()
		{
			try
			{
				this.SaveEditTabToSession();
				this.Redraw("");
			}
			catch(InvalidIntegerInputException exc)
			{
				SessionVars.Alert(this, exc.Message);
			}
		}

		private int GetCurrentColumnId()
		{
			int iRetValue = 0;

			string sColKey = "";
			try
			{
				sColKey = cbColumnList.SelectedValue;
			}
			catch(Exception)
			{
				sColKey = "";
			}

			if(0 < sColKey.Length)
			{
				Valraria.Data.ColumnList oColList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];
				foreach(Valraria.Data.Column oCol in oColList.Values)
				{
					if(oCol.Key.CompareTo(sColKey) == 0)
					{
						iRetValue = oCol.ColumnId.Value;
						break;
					}
				}
			}

			return iRetValue;
		}

		private string GetColumnKey(int iColumnId)
		{
			return Convert.ToString(iColumnId).PadLeft(8, '0');
		}

		private int GetColumnId(string sColumnKey)
		{
			int iRetValue = 0;

			try
			{
				iRetValue = int.Parse(sColumnKey);
			}
			catch(Exception)
			{
				iRetValue = 0;
			}

			return iRetValue;
		}

		private void MoveUp(ref int iColumnId)
		{
			if(1 < iColumnId)
			{
				int iColId = iColumnId;
				int iOtherColId = iColId - 1;
				string sColKey = GetColumnKey(iColId);
				string sOtherColKey = GetColumnKey(iOtherColId);

				Valraria.Data.ColumnList oColList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];
				if (oColList.ContainsKey(sColKey) 
					&& oColList.ContainsKey(sOtherColKey))
				{
					// get the two columns
					Valraria.Data.Column oCol = null;
					Valraria.Data.Column oOtherCol = null;
					foreach(Valraria.Data.Column oColTemp in oColList.Values)
					{
						if(iColId == oColTemp.ColumnId.Value)
						{
							oCol = oColTemp;
						}

						if(iOtherColId == oColTemp.ColumnId.Value)
						{
							oOtherCol = oColTemp;
						}
					}

					if(null != oCol && null != oOtherCol)
					{
						oCol.ColumnId.Value = iOtherColId;
						oOtherCol.ColumnId.Value = iColId;

						oCol.ComposeKey();
						oOtherCol.ComposeKey();

						oColList.Remove(sColKey);
						oColList.Remove(sOtherColKey);

						oColList.Add( sOtherColKey, oCol);
						oColList.Add( sColKey, oOtherCol);

						iColumnId = iOtherColId;
						Session["currentColumnListForEdit"] = oColList;
					}
				}
			}
		}

		private void Redraw(string sCurrentKey)
		{
			string sKey = sCurrentKey;
			
			if(sKey.Length == 0)
			{
				sKey = cbColumnList.SelectedValue;
			}

			this.LoadEditTabFromSession();

			foreach(System.Web.UI.WebControls.ListItem li in cbColumnList.Items)
			{
				li.Selected = false;
			}

			try
			{
				cbColumnList.SelectedValue = sKey;
			}
			catch(Exception)
			{
				cbColumnList.SelectedIndex = 0;
			}

			this.DisplayValuesForSelectedColumn();
		}

		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.SaveEditTabToSession();

				int iColId = GetCurrentColumnId();
				// DT3589

				if(0 < iColId)
				{
					Valraria.Data.ColumnList oColList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];
					int iNumCols = oColList.Values.Count;

					while(iColId < iNumCols)
					{
						iColId++;
						MoveUp(ref iColId);

						if(iColId < iNumCols)
						{
							iColId++;
						}
					}

					oColList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];
					oColList.Remove(GetColumnKey(iColId));

					// 0005946
					// issues, I was not removing the column list.
					this.Redraw("");

					this.MakeColumnListDirty(true);
				}
			}			
			catch(InvalidIntegerInputException exc)
			{
				SessionVars.Alert(this, exc.Message);
			}
		}

		private string GetValrariaDataKey(int iColumnId)
		{
			string sRetValue = "";

			Valraria.Data.ColumnList oColList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];
			foreach(Valraria.Data.Column oCol in oColList.Values)
			{
				if(oCol.ColumnId.Value == iColumnId)
				{
					sRetValue = oCol.Key;
				}
			}

			return sRetValue;
		}

		private void MoveUpButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
				this.SaveEditTabToSession();

				int iColId = GetCurrentColumnId();
				// DT3589

				if(1 < iColId)
				{
					SaveEditTabToSession();
					this.MoveUp(ref iColId);
					Redraw(GetValrariaDataKey(iColId));

					this.MakeColumnListDirty(true);
				}
			}			
			catch(InvalidIntegerInputException exc)
			{
				SessionVars.Alert(this, exc.Message);
			}
		}

		private void MoveDownButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
				this.SaveEditTabToSession();

				// DT3589
				int iColId = GetCurrentColumnId();

				if(0 < iColId)
				{
					Valraria.Data.ColumnList oColList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];
					int iNumCols = oColList.Values.Count;

					if(iColId < iNumCols)
					{
						iColId++;
						MoveUp(ref iColId);
					}
					Redraw(GetValrariaDataKey(iColId + 1));

					this.MakeColumnListDirty(true);
				}
			}			
			catch(InvalidIntegerInputException exc)
			{
				SessionVars.Alert(this, exc.Message);
			}
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.SaveEditTabToSession();
				AddNewColumn();

				// get the key of the last column added
				Valraria.Data.ColumnList oColList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];
				string sColKey = "";
				foreach(Valraria.Data.Column oCol in oColList.Values)
				{
					sColKey = oCol.Key;					
				}
				Redraw(sColKey);

				this.MakeColumnListDirty(true);
			}
			catch(InvalidIntegerInputException exc)
			{
				SessionVars.Alert(this, exc.Message);
			}
		}

        private void previewGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			 SortExpressionManager oSortExpressionManager = new SortExpressionManager(e, this.SortExpression);
			 SortExpression = oSortExpressionManager.SortExpression;
			LoadPreviewTabFromSession();
		}

		private string m_sKey = "";

		#region decoration
        private static void DecorateLabel(Label label, Valraria.Data.MxField field)
        {
            if (null != label)
            {
                if (null != field)
                {
                    label.Text = field.FieldLabel;
                }

                label.Text += ":";
                label.CssClass = "toolbar_text";
            }
        }
		
		/// <summary>
		/// Populate the Select Filter ListItem cbColumnList, and select the item textValue.
		/// Note that this can be used for filter, followup time, and completed set up cbColumnList.
		/// </summary>
		private void FillCombo(Valraria.Data.OptionList optList, DropDownList dropDownList, string textValue)
		{
			// Fill the combo box with the list items
			MaxData.BindOptionList(dropDownList, optList);
            // Now get the item we want to select (based on the tooltip)
            ListItem listItem = dropDownList.Items.FindByText(textValue);
			if (null != listItem)
			{
				// Select the appropriate item in the dropdown list
				dropDownList.SelectedIndex = dropDownList.Items.IndexOf(listItem);
			}
			else
			{
				if (textValue.Trim() != "")
				{
					dropDownList.Items.Add(new ListItem(textValue, "*"));
                    listItem = dropDownList.Items.FindByText(textValue);
                    dropDownList.SelectedIndex = dropDownList.Items.IndexOf(listItem);
					return;
				}

                // If there's a tooltip passed, select the public entry. Else, select the current user's 
                // owner value
				if (m_sMode.CompareTo("ADD") == 0)
				{
					Valraria.Data.User loggedInUser = (Valraria.Data.User)Session["loggedInUser"];

                    if (!loggedInUser.Rights.AllowPublicEntries.Value)
                    {
						listItem = dropDownList.Items.FindByText(loggedInUser.DisplayName);
						dropDownList.SelectedIndex = dropDownList.Items.IndexOf(listItem);
					}
				}
				else
				{
					ListItem publicLI = new ListItem("Public", "*");
					publicLI.Selected = true;
					dropDownList.Items.Add( publicLI );
				}
			}
		}
		#endregion
	}
}
