/*
 * Serves a popup dialog for choosing a set of value ranges for one field in an advanced search.
 * Page_Load requires a session address book and builds the field list for the requested owner
 * type. It then either starts a new set from the fc query value or, on first load with i, fills
 * the list from an existing set held in session. An embedded iframe page supplies the table codes.
 * On OK, the hidden dlgResult value filled in the browser is parsed into a ValueSet, which is
 * appended to the session's advSearchValues before the window closes.
 */
using Valraria.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.External;
using Valraria.External.Dialogs;
using Valraria.External.StaticClasses;

namespace Valraria.External.Dialogs.AdvSearch
{
	/// <summary>
	/// Summary description for ValueSetTableDlg.
	/// </summary>
	public class ValueSetTableDlg : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{

		/// <summary>
		/// Hidden input filled in the browser before submit. OkButton_Click parses it as ranges
		/// separated by '|', each written as from~to.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden dlgResult;
		protected System.Web.UI.WebControls.Label FieldName;
		protected System.Web.UI.WebControls.PlaceHolder IFramePlaceHolder;
		protected System.Web.UI.WebControls.RadioButtonList SearchConditions;
		protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.ListBox ValuesList;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;

        private AddressBookMaster m_maxAb = null;
        /// <summary>
        /// Defaults to ABENTRY when the query string has no ownertype. SetOwnerType upper-cases any
        /// value that is given.
        /// </summary>
        private string OwnerType = "ABENTRY";
		private Valraria.External.MaxFields Fields;
		private Valraria.External.MaxField CurrentField;
        private User oUser;
        private string LoginString;
		/// <summary>
		/// Stays -1 when no fc value is given, and is then passed to the iframe page as fc=-1.
		/// </summary>
		private int maxIndex = -1;
		/// <summary>
		/// Position in the session's advSearchValuesToChange list. It is parsed again from i on
		/// every request, postbacks included, because OkButton_Click needs it and page fields do
		/// not survive between requests.
		/// </summary>
		private int index;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        #region X As Hacky As It Gets
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }
        #endregion

		protected void Page_Load(object sender, System.EventArgs e)
		{
			bool NewFlag=false;
			string ReadOnlyEffect = "";

			// Returning the script's result lets a false value cancel the postback, so
			// OkButton_Click only runs when the script allows it.
			OkButton.Attributes.Add("onclick","return prepareResultString();");

			// Check if user is logged in, if not - deny access
            if ( Session["maxAb"] != null )
            {
                LoginString = UserAccess.CheckLogin(this);
                this.m_maxAb = (AddressBookMaster)Session["maxAb"];
            }
            else
            {
                throw new UnauthorizedAccessException();
            }

            oUser = (User)Session["loggedInUser"];
            Images.SetPortalFolderName(Session["PortalRootName"].ToString());
            // Must follow the login check, because it builds Fields from m_maxAb, LoginString and
            // oUser. Everything below reads Fields.
            SetOwnerType();

			try
			{
				if (Request.QueryString["fc"]!=null)
				{
					string FieldCode=Request.QueryString["fc"].ToString();
					// Skips the first character of the code, so a code of X12 gives maxIndex 12.
					maxIndex=Int32.Parse(FieldCode.Substring(1));

					if ( (CurrentField = Fields.GetFieldByIndex(maxIndex)) == null )
					{
						SessionVars.Alert(this, "Can't get the current field from the list of fields! (maxIndex=" + maxIndex + ")");
						return;
					}

					FieldName.Text = CurrentField.Label;
					NewFlag=true;
				}
			}
			catch (Exception Ex)
			{
				Response.Write("Exception (1): " + Ex.Message);
				return;
			};

			try
			{
				if (Request.QueryString["i"]!=null)
				{
					if (Request.QueryString["i"].ToString()!="")
					{
						ReadOnlyEffect = "&i=" + Server.UrlEncode(Request.QueryString["i"].ToString());
						if (!IsPostBack)
						{
							// Editing path, first load only: the ValueSet stored at position i is
							// shown, and NewFlag is cleared even if fc had set it.
							index = Int32.Parse(Request.QueryString["i"].ToString());
							ArrayList Values = (ArrayList)Session["advSearchValuesToChange"];

							ValueSet _ValueSet = (ValueSet) Values[index];
							CurrentField = Fields.GetFieldByIndex(_ValueSet.MaxFieldID);
							this.FieldName.Text = CurrentField.Label;
            
							// Item 0 stands for Conditions true and item 1 for false.
							// OkButton_Click reads the choice back through the item's value.
							SearchConditions.SelectedIndex = (_ValueSet.Conditions==true)?0:1;
							for (int i=0; i<_ValueSet.Count; i++)
							{
								// Each range becomes one list item, with its From as the text and
								// its To as the value.
								ValuesList.Items.Add(new ListItem(((ValuesRange) _ValueSet.Values[i]).NonQuotedFrom.ToString(),((ValuesRange) _ValueSet.Values[i]).NonQuotedTo.ToString()));
							};
							NewFlag=false;
						}
						else
							index = Int32.Parse(Request.QueryString["i"].ToString());
					}
				}
			}
			catch (Exception Ex)
			{
				Response.Write("Exception (2): " + Ex.Message);
				return;
			};

			if (!IsPostBack)
			{
				// A "+" in the key is replaced by "&plus;" before URL encoding, so the iframe page
				// receives that text instead of a literal plus sign.
				this.IFramePlaceHolder.Controls.Add(new LiteralControl(@"<iframe width=""100%"" src=""ListOfTableCodes.aspx?udfkey=" + Server.UrlEncode(CurrentField.Key.Replace("+","&plus;")) + "&ownertype=" + Server.UrlEncode(OwnerType) + "&fc=" + maxIndex + "&new=" + NewFlag + ReadOnlyEffect + @"""></iframe>"));
			}

			JavaScript.SetDefaultButton(this, OkButton.ID);
		}

        private void SetOwnerType()
        {
            try
            {
                if ( Request.QueryString["ownertype"] != null )
                {
                    OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
                }

				switch ( OwnerType )
				{
					case "ABENTRY":
                        // Fields is left unset for any owner type other than these two.
                        Fields = (Valraria.External.MaxFields) new AbEntryFields(m_maxAb, LoginString, oUser.Rights.UdfRead.Value);
						break;

					case "CSCASE":
                        Fields = (Valraria.External.MaxFields)new CSCaseFields(m_maxAb, LoginString, oUser.Rights.UdfRead.Value);
						break;
				}
            }
            catch (Exception Ex)
            {
                Response.Write("Exception (SetOwnerType('"+ Server.HtmlEncode(OwnerType) + "')): " + Ex.Message);
            }
        }

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			// Only closes the window from script and leaves the session as it was.
			this.Page.RegisterStartupScript("" , "<script language=javascript> window.close(); </script>");
		}

        private void OkButton_Click(object sender, System.EventArgs e)
		{
			ValueSet ResultArray;
			// CurrentField is set on this postback only when fc is in the query string. Otherwise
			// the set at index is reused and emptied first, so its ranges are replaced rather than
			// added to.
			if (CurrentField!=null)
			{
				ResultArray = new ValueSet(CurrentField);
			}
			else
			{
				ArrayList Values = (ArrayList)Session["advSearchValuesToChange"];
				ResultArray = (ValueSet)Values[this.index];
				if (ResultArray.Count>0)
					ResultArray.Values.Clear();
			}

			ResultArray.SetConditions(this.SearchConditions.SelectedItem.Value.ToString()=="true"?true:false);

			// For example, 1~5|7~9 yields two ranges: 1 to 5 and 7 to 9.
			string[] Arr = dlgResult.Value.Split('|');

			for (int i=0; i<Arr.Length; i++)
			{
				string[] subArr = Arr[i].Split('~');
				string From = subArr[0];
				string To = subArr[1];
				ResultArray.Add(From, To);
			}

			// The result is appended, so each OK adds one more ValueSet to the list, creating the
			// list on first use. It is then removed and added again to store it back under the
			// same key.
			ArrayList newValues = (Session["advSearchValues"]==null)?new ArrayList():(ArrayList)Session["advSearchValues"];
			newValues.Add(ResultArray);
			Session.Remove("advSearchValues");
			Session.Add("advSearchValues",newValues);

			this.Page.RegisterStartupScript("" , "<script language=javascript> window.close(); </script>");
		}


        #region Web Form Designer generated code

        /// <summary>
        /// Wires the button click handlers before the base initialization runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            this.InitializeComponent();
            base.OnInit(e);
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
		}
		#endregion
	}
}
