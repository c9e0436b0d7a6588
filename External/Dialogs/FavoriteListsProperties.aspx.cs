/*
 * Runs a dialog page that either creates a favorite list or edits an existing list's name,
 * description and owner. Every request starts in DoGeneralSettingsOnLoad, which takes the
 * data-access objects from the session, registers the client-side OK checks and reads the mode and
 * key from the query string. Only the first request then calls PopulateForm to fill the fields.
 * The OK postback reaches OkButton_Click, which relies on that same per-request setup. In "ADD"
 * mode it inserts a new list with its description and entries; in any other mode it updates the
 * list whose key matches, and both paths close the window with the list's key.
 */
namespace Valraria.External.Dialogs
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using Valraria.Data;
	using Valraria.External.StaticClasses;

	public class FavoriteListsProperties : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtDescription;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.DropDownList ddlOwner;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Table Table9;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.WebControls.Table Table2;
		private AddressBookMaster addressBookMaster;
		private FavoriteListAccess oFavoriteListAccess;
		private OptionAccess oOptionAccess;
		private string m_sMode;
		private string m_sKey = "";

		protected void Page_Load(object sender, System.EventArgs e)
		{
            // Setup runs on every request, because these fields are not kept between requests and
            // OkButton_Click needs them. The form is filled only when setup succeeded and this is
            // not a postback, so posted edits are not overwritten.
            if ( !(!this.DoGeneralSettingsOnLoad()  || IsPostBack) )
			{
				this.PopulateForm();
			}
		}
		private void PopulateForm()
		{
			// A missing "mode" parameter leaves m_sMode empty, so neither branch runs and the form
			// stays blank.
			if (0 == this.m_sMode.CompareTo("ADD"))
			{
				JavaScript.DialogCaption(this,"Add Favorite List");

				FavoriteList oFavoriteList = new FavoriteList();
				// The owner choices come from the Owner field of a fresh list; the empty selected
				// value means no owner is preselected.
				OptionList oOptionList = this.oOptionAccess.ReadList(oFavoriteList.Owner);
				this.ddlOwner.DataSource = oOptionList;
				this.ddlOwner.DataTextField = "DisplayValue";
				this.ddlOwner.DataValueField = "FieldValue";
				this.ddlOwner.SelectedValue = "";
				this.ddlOwner.DataBind( );
				txtName.MaxLength = oFavoriteList.Name.MaximumCharacters;
				// 2047 has to match the limit in the client script
				// checkForDescriptionCharacterCount; change both together.
				txtDescription.MaxLength = 2047;
			}
			else if (0 == this.m_sMode.CompareTo("PROP"))
			{
				JavaScript.DialogCaption(this,"Favorite List Properties");
				// All lists are read and scanned for the key; if none matches, the dialog shows
				// empty fields and no message.
				FavoriteListList oFavoriteListList = this.oFavoriteListAccess.ReadList( );
				FavoriteList oFoundFavoriteList = null;
				foreach (FavoriteList oFavoriteList in oFavoriteListList)
				{
					if (0 == oFavoriteList.Key.CompareTo(this.m_sKey))
					{
						oFoundFavoriteList = oFavoriteList;
						txtName.Text = oFoundFavoriteList.Name.ToString();
						this.txtDescription.Text = this.oFavoriteListAccess.GetDescription(oFoundFavoriteList.Key);
						OptionList oOptionList = this.oOptionAccess.ReadList(oFoundFavoriteList.Owner);
						this.ddlOwner.DataSource = oOptionList;
						this.ddlOwner.DataTextField = "DisplayValue";
						this.ddlOwner.DataValueField = "FieldValue";
						this.ddlOwner.SelectedValue = oFoundFavoriteList.Owner.ToString();
						this.ddlOwner.DataBind( );
						txtName.MaxLength = oFoundFavoriteList.Name.MaximumCharacters;
						txtDescription.MaxLength = 2047;
						break;
					}
				}
			}
		}




		/// <summary>
		/// does general setting for page on load
		/// </summary>
        private bool DoGeneralSettingsOnLoad()
		{
            try
            {
                // A missing session entry throws here and lands in the general catch, which closes
                // the window with "exception".
                string sLoginString = this.Session["loginString"].ToString();
                this.addressBookMaster = (AddressBookMaster) this.Session["maxAb"];
                this.oFavoriteListAccess = this.addressBookMaster.CreateFavoriteListAccess(sLoginString);
                this.oOptionAccess = this.addressBookMaster.CreateOptionAccess(sLoginString);
                Images.SetPortalFolderName(this.Session["PortalRootName"].ToString());

                string sAllowPostback = "<script>\r\n\t\t\t\t\tfunction allowPostback(v) {\r\n\t\t\t\t\t\tif (!v && document.all)\r\n\t\t\t\t\t\t\tevent.returnValue = false;\r\n\t\t\t\t\t\treturn v;\r\n\t\t\t\t\t}\r\n\t\t\t\t\t</script>";
                RegisterStartupScript("allowPostback", sAllowPostback);

                // The list keys picked on the opening page are copied through dialogArguments into
                // this page's hidden field, so they are posted with the form.
                string sCopySelectedValues = "<script>\r\n\t\t\t\t\tfunction copySelectedValues() {\r\n\t\t\t\t\t\tvar callee = dialogArguments;\r\n\t\t\t\t\t\tvar myhidden = callee.document.getElementById('hidSelectedValues').value;\r\n\t\t\t\t\t\tdocument.getElementById('hidSelectedValues').value = myhidden;\r\n\t\t\t\t\t}\r\n\t\t\t\t\t</script>";
                RegisterStartupScript("selectedValues", sCopySelectedValues);

                RegisterStartupScript("checkForMandatoryName", "<script>function checkForMandatoryName(){bOk = false; if ('' == document.getElementById('txtName').value){alert('The Name field is mandatory for a Favorite List.');} else {bOk = true;} return bOk;}</script>");
                RegisterStartupScript("checkForDescriptionCharacterCount", "<script>function checkForDescriptionCharacterCount(){bOk = false; if (2047 < document.getElementById('txtDescription').value.length){alert('The Description field cannot have a length greater than 2047 characters.');} else {bOk = true;} return bOk;}</script>");
                // The && stops at the first failing check, so the description length is not tested
                // when the name is empty; allowPostback(false) cancels the submit.
                RegisterStartupScript("onOkButton", "<script>function onOkButton(){bOk = false; copySelectedValues(); if (checkForMandatoryName() && checkForDescriptionCharacterCount()){bOk = true;} return allowPostback(bOk);}</script>");

                string sActionOk = "onOkButton();";
                string sActionCancel = "window.close();";
                this.OkButton.Attributes.Add("onclick", sActionOk);
                this.CancelButton.Attributes.Add("onclick", sActionCancel);

                // These are reset first, so a missing "mode" or "key" parameter (whose ToString
                // throws inside the empty catches) leaves an empty string.
                this.m_sMode = "";
                this.m_sKey = "";
                try
                {
                    this.m_sMode = this.Request.QueryString["mode"].ToString();
                }
                catch (Exception)
                {
                }
                try
                {
                    // The key arrives URL-encoded, with "&plus;" standing for a literal plus sign;
                    // the replace restores it after decoding so the key compares equal to the
                    // stored one.
                    this.m_sKey = this.Server.UrlDecode(this.Request.QueryString["key"].ToString()).Replace("&plus;", "+");
                }
                catch (Exception)
                {
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Returning false keeps Page_Load from filling the form after the window has been
                // told to close.
                JavaScript.CloseWindow(this, "sessionexpired");
                return false;
            }
            catch (Exception)
            {
                JavaScript.CloseWindow(this, "exception");
                return false;
            }
            return true;
		}


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
            // The button handlers are attached before base.OnInit, so they exist when the postback
            // events are raised.
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion

		/// <summary>
		/// check the name field for uniqueness
		/// </summary>
		private bool CheckName()
		{
			// An empty name fails without an alert, since the client script normally blocks it.
			// The match trims both sides but keeps case, so "Work " clashes with "Work" while
			// "work" does not.
			if (this.txtName.Text.Length < 1)
				return false;

			FavoriteListList oFavoriteListList = this.oFavoriteListAccess.ReadList( );
			foreach (FavoriteList oFavoriteList in oFavoriteListList)
			{
				if (0 == this.txtName.Text.Trim().CompareTo( oFavoriteList.Name.Value.Trim() ))
				{
					SessionVars.Alert(this,"A Favorite list with this name already exists. Each Favorite list must have a unique name. Please choose a unique name for this Favorite list.");
					return false;
				}
			}
			return true;
		}
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// m_sMode has no initializer and oFavoriteListAccess is set only by a successful
			// setup, so a failed setup ends here.
			if (null == this.m_sMode || null == this.oFavoriteListAccess)
				return;
			if (0 == this.m_sMode.CompareTo("ADD"))
			{
				if (this.CheckName())
				{
					ArrayList m_oArrayList = new ArrayList();
					// Keys arrive joined by "|": "k1|k2" gives two entries. With an empty field,
					// the keys held in the session are used instead.
					if (0 != this.hidSelectedValues.Value.Length)
					{
						string[] arrAbKeys = this.hidSelectedValues.Value.Split("|".ToCharArray());
						foreach (string sAbKey in arrAbKeys)
						{
							m_oArrayList.Add(sAbKey);
						}
					}
					else
					{
						m_oArrayList = SessionVars.GetArrayListOfAddressBookKeys(Session);
					}
					FavoriteList oFavoriteList = new FavoriteList();
					oFavoriteList.Name.Value = this.txtName.Text;
					oFavoriteList.Owner.Value = this.ddlOwner.SelectedValue.ToString();
					// The description and entries are attached by the list's key, which is read
					// from the list only after Insert.
					this.oFavoriteListAccess.Insert(oFavoriteList);
					this.oFavoriteListAccess.SetDescription(oFavoriteList.Key, this.txtDescription.Text);
					// With no keys, adding entries is skipped and the new list stays empty.
					if (0 < m_oArrayList.Count)
					{
						this.oFavoriteListAccess.AddEntriesToFavoriteList(oFavoriteList.Key, m_oArrayList);
					}
					// The same close call that reports "sessionexpired" and "exception" carries
					// the new list's key back here.
					JavaScript.CloseWindow(this,oFavoriteList.Key);
				}
			}
			else
			{
				// Every mode other than "ADD" edits here; if no list matches m_sKey, nothing is
				// saved and the window stays open.
				FavoriteListList oFavoriteListList = this.oFavoriteListAccess.ReadList( );
				foreach (FavoriteList oFavoriteList in oFavoriteListList)
				{
					if (0 == oFavoriteList.Key.CompareTo(this.m_sKey))
					{
						// A blank name keeps the stored one, while the owner and description are
						// always overwritten.
						if (0 < this.txtName.Text.Length)
						{
							oFavoriteList.Name.Value = this.txtName.Text;
						}
						oFavoriteList.Owner.Value = this.ddlOwner.SelectedValue.ToString();
						this.oFavoriteListAccess.Update(oFavoriteList);
						this.oFavoriteListAccess.SetDescription(oFavoriteList.Key, this.txtDescription.Text);
						JavaScript.CloseWindow(this,oFavoriteList.Key);
						break;
					}
				}
			}
		}
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
		}
	}
}
