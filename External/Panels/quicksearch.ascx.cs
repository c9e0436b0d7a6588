/*
 * Turns a quick-search form post into an address-book filter kept in session. OnInit calls
 * InitializeComponent, which wires the PostBack event to QuickSearch_PostBack, which returns the
 * result of QSearchListener. That method builds a LIKE filter through the Search helpers and
 * stores it under "_ab_searchstring".
 */
namespace Valraria.External.Panels
{
	using System;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class QuickSearch : Panel
	{
		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}
		
		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}
		

		protected void Page_Load(Object sender, EventArgs e)
		{
		}


		/// <summary>
		/// Returns true when a filter was stored or a Command field was posted, and false when
		/// neither field has a value.
		/// </summary>
		bool QSearchListener()
		{
			String search_by;
			String search_for = "";
			String search_str = "";
			String preCh;
			String sufCh;
			String link = "";


			if( Request.Form["searchText"] != "" && Request.Form["searchText"] != null )
			{
				// The combo field takes precedence over SearchBy, and if neither is posted an
				// exception is thrown.
				if( Request.Form["searchByCombo"] != null )
					search_by = Request.Form["searchByCombo"].ToString();
				else if( Request.Form["SearchBy"] != null )
					search_by = Request.Form["SearchBy"].ToString();
				else
					throw new Exception( "Bad SearchBy value (" + Request.Form["searchText"].ToString() + ")" );

				if( Request.Form["searchForCombo"] != null )
					search_for = Request.Form["searchForCombo"].ToString();

				if( Request.Form["searchText"] != null )
					search_str = Request.Form["searchText"].ToString();

				if( search_str.IndexOf("*") > -1 )
					search_str = search_str.Replace("*", "%");


				// Phones matches on the end of the value and other fields on the start. For
				// example, Name with "Sm" gives "Sm%", and Phones with "555" gives "%555".
				sufCh = ( 0 == search_by.CompareTo( "Phones" ) ) ? String.Empty : "%";
				preCh = ( 0 != search_by.CompareTo( "Phones" ) ) ? String.Empty : "%";
				link = Search.LIKE(search_by, "\"" + preCh + search_str + sufCh + "\"");

				// When no searchForCombo is posted, search_for stays "", so an AbEntryType filter
				// with an empty value is added.
				if( 0 != search_for.CompareTo( "All" ) )
					link = Search.AND( Search.EQ( "AbEntryType", search_for ), link );
				
				Session.Add( "_ab_searchstring", link );
				
				return true;

			}
			else if( Request.Form["Command"] != "" && Request.Form["Command"] != null )
			{
				Session["hidden_AdvNewSearch"] = "";
				return true;
			}


			return false;
		}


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
			this.PostBack += new PostBackHandler(this.QuickSearch_PostBack);
		}
	
		
		private System.Boolean QuickSearch_PostBack()
		{
			 return QSearchListener(); 
		}
	}

}
