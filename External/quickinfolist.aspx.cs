/*
 * Builds an HTML summary of a visitor's field values, grouped under headings from a session
 * dataset, and shows it in a placeholder on the page. Page_Load reads an address book object and a
 * login string from session, creates a field-access object from them, and passes it to
 * GetQInfoString. That method returns the session's cached "quickInfoText" when present. Otherwise
 * it reads field lists for the visitor key and parent key, walks the "Groups" table's rows and
 * their child rows, and asks GetFieldValue for each row's value. The built string, empty on any
 * failure, is stored back into the same session entry so later calls reuse it.
 */
namespace Valraria.External
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.SessionState;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.Data;
	using Valraria.Data;

	public class QuickInfoList : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.WebControls.PlaceHolder qinfoPH;
		protected System.Web.UI.HtmlControls.HtmlForm quickinfoform;

		protected void Page_Load(object sender, EventArgs e)
		{
			try
			{
				// Both session entries must already be set; a missing one throws and is handled by
				// the catch below, leaving the placeholder empty.
				AddressBookMaster abMaster = (AddressBookMaster)Page.Session["maxAb"];
				UdfAccess udfAccess = abMaster.CreateUdfAccess(Page.Session["loginString"].ToString() );

				qinfoPH.Controls.Add(new LiteralControl(GetQInfoString(Page, udfAccess)) );
			}
			catch(Exception ex)
			{
				SessionVars.LogError("Quick Info page_load failed", ex);
			}
		}

		public static string GetQInfoString(Page p, UdfAccess pUdfAccess)
		{
			string qInfoString = "";

			bool isCached = true;
			try
			{
				// A missing entry makes ToString throw on null, which marks the text as not
				// cached; an entry holding an empty string still counts as cached.
				qInfoString = p.Session["quickInfoText"].ToString();
			}
			catch(Exception)
			{
				isCached = false;
			}
			if (isCached)
			{
				return qInfoString; //use this if "quickInfoText" contains valid data
			}

			try
			{
				qInfoString="";

				// The visitor's own fields are searched first and the parent's fields only as a
				// fallback, see GetFieldValue.
				MxFieldList pFieldList = pUdfAccess.ReadUdfList(p.Session["visitorKey"].ToString() );
				MxFieldList pParentFieldList = pUdfAccess.ReadUdfList(p.Session["visitorParentKey"].ToString() );

				SessionVars.loadQInfo(p); //Fills the "_qinfoDS" in case it is expired
				DataSet ds = (DataSet)p.Session["_qinfoDS"];
				
				//get the dataset, pull out the needed tables
				DataTable groupsTable = ds.Tables["Groups"];
				DataTable qInfoTable = ds.Tables["QInfo"];

				//For every top-level row in QInfoGroups
				foreach (DataRelation toQGroup in groupsTable.ChildRelations)
				{
					// Every group row is visited once per child relation of the groups table, and
					// child rows are taken only through the current relation.
					foreach (DataRow aGroupRow in groupsTable.Rows)
					{
						string groupHtml = "";
						groupHtml += "<font size=\"4\">";
						// Column 1 of a group row holds its heading; column 2 of a child row holds
						// its label and column 3 its option type id.
						groupHtml += p.Server.HtmlEncode(aGroupRow[1].ToString() );
						groupHtml += "</font><br>";

						//retrieve all related rows from manual group to QInfo
						DataRow[] childRows = aGroupRow.GetChildRows(toQGroup);

						foreach (DataRow aQInfoRow in childRows)
						{
							string qInfoHtml = "<b>";
							qInfoHtml += p.Server.HtmlEncode(aQInfoRow[2].ToString() );
							qInfoHtml += "</b><br>";
							
							int optionTypeId = 0;
							try
							{
								// A null, non-numeric or out-of-range value becomes 0, and rows
								// with an id of 0 or less are skipped.
								optionTypeId = Convert.ToInt32(aQInfoRow[3] );
							}
							catch (Exception )
							{
								optionTypeId = 0;
							}

							if (0 < optionTypeId)
							{
								string qFieldValue = GetFieldValue(p, pFieldList, pParentFieldList, optionTypeId);
								if (0 < qFieldValue.Length)
								{
									// The heading is written only before the first child that
									// yields a value, so a group whose children all come back
									// empty produces no output.
									if (0 < groupHtml.Length)
									{
										qInfoString += groupHtml; //using the group name
										groupHtml = ""; //clear the group name to prevent duplicate out
									}
									qInfoHtml += qFieldValue; //Using the QInfo value
									qInfoHtml += "<br>";
									qInfoString += qInfoHtml;
								}
							}
						}
					}
				}
			}
			catch(Exception)
			{
				// Any failure while building discards partial output; the empty result is still
				// cached below, so later calls return it without rebuilding.
				qInfoString = "";
			}
			p.Session["quickInfoText"] = qInfoString;
			return qInfoString;
		}

		/// <summary>
		/// Returns the HTML-encoded friendly text of the first field whose OptionListId equals
		/// iTypeId, prefixed with a bullet and ended with a line break, or an empty string when no
		/// field matches or an error occurs.
		/// </summary>
		static private string GetFieldValue(Page p, MxFieldList pFieldList, MxFieldList pParentFieldList, Int32 iTypeId)
		{
			string retStr="";

			try
			{
				string myBullet = "&nbsp;&bull;&nbsp;";
				bool isFound = false;

				foreach(MxField aField in pFieldList)
					if ( iTypeId==aField.OptionListId)
					{
						retStr += myBullet;
						// For a field whose runtime type is Valraria.Data.MxTable, each ", " in
						// the encoded text starts a new bullet line, so "A, B" becomes bullet A,
						// break, bullet B, break.
						if (0 == aField.GetType().ToString().CompareTo("Valraria.Data.MxTable"))
						{
							retStr+=p.Server.HtmlEncode(aField.ToFriendlyString(MaxData.GetPortalCultureString()) ).Replace(", ", "<br>" + myBullet);
						}
						else
						{
							retStr+=p.Server.HtmlEncode(aField.ToFriendlyString(MaxData.GetPortalCultureString()) );
						}
						retStr += "<br>";
						isFound = true;
						break;
					}

				if (!isFound)
				{
					foreach(MxField aField in pParentFieldList)
						if ( iTypeId==aField.OptionListId)
						{
							retStr += myBullet;
							if (0 == aField.GetType().ToString().CompareTo("Valraria.Data.MxTable"))
							{
								retStr+=p.Server.HtmlEncode(aField.ToFriendlyString(MaxData.GetPortalCultureString()) ).Replace(", ", "<br>" + myBullet);
							}
							else
							{
								retStr+=p.Server.HtmlEncode(aField.ToFriendlyString(MaxData.GetPortalCultureString()) );
							}
							retStr += "<br>";
							break;
						}
				}
			}
			catch(Exception)
			{
				retStr="";
			}

			return retStr;
		}

		protected override void OnInit(EventArgs e)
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

		}
	}
}
