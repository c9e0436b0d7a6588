/*
 * Shows a read-only properties dialog for one address-book entry, chosen by the "key" query value.
 * On every request, Page_Load first fills the labels and captions from the session's string
 * resource manager, which OnInit loaded. On the first request it opens the database and reads the
 * entry. It then loads each label/text-box pair with the entry's type, identification, and the
 * creation and last-modify date, time and user. Time values pass through TrimThousands and then
 * ConvertTimeFormat before display.
 */
using System;
using System.Web;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using RenvaZa;
using Valraria.Data;

namespace Valraria.External.Dialogs.TabbedDialogs
{
    public class ABProperties : Valraria.Web.MaxData, IRequiresSessionState
	{
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringBasic = "";
        protected string interfaceStringCreationDetails = "";
        protected string interfaceStringLastModify = "";
        protected HtmlGenericControl pageTitle;
        protected Label labelBasicTitle;
        protected Label labelType;
        protected TextBox fieldType;
        protected Label labelIDentification;
        protected TextBox fieldIDentification;
        protected Label labelCreationTitle;
        protected Label labelDateCreated;
        protected TextBox fieldDateCreated;
        protected Label labelTimeCreated;
        protected TextBox fieldTimeCreated;
        protected Label labelCreator;
        protected TextBox fieldCreator;
        protected Label labelLastModificationTitle;
        protected Label labelDateModified;
        protected TextBox fieldDateModified;
        protected Label labelTimeModified;
        protected TextBox fieldTimeModified;
        protected Label labelModifiedBy;
        protected TextBox fieldModifiedBy;
        protected Button btnClose;
        protected HtmlForm Form1;

		private StrResourceMgr m_StrResMgr;
		/// <summary>
		/// Set only on a first request that finds a record; postbacks leave it unset.
		/// </summary>
		private AbEntry CurrentEntry;

		/// <summary>
		/// Typed accessors that cast the context's profile and application objects to the site's
		/// generated types.
		/// </summary>
		new protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile) Context.Profile; } }
		new protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax) Context.ApplicationInstance; } }

		/// <summary>
		/// Setting text string of the interface for this page
		/// </summary>
		private void SetInterfaceStrings()
		{
			pageTitle.InnerText				= m_StrResMgr.GetString(-1, "GEN_ABOOK_PROP_DIALOG_TITLE");
			interfaceStringBasic			= m_StrResMgr.GetString(-1, "FLD_ABOOK_PROP_BASIC");
			interfaceStringCreationDetails	= m_StrResMgr.GetString(-1, "FLD_ABOOK_PROP_CREATION_DETAILS");
			interfaceStringLastModify		= m_StrResMgr.GetString(-1, "FLD_ABOOK_PROP_LAST_MODIFY");
			btnClose.Text					= m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
		}
		/// <summary>
		/// handling events from the page load
		/// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
			// Runs before the postback check, so captions are set on postbacks too, such as the
			// Close click. The resource manager is already present because InitializeComponent set
			// it during OnInit.
			SetInterfaceStrings();

            if (!IsPostBack)
            {
                // With no key, or if opening the database fails just below, the dialog renders
                // with its captions but empty fields.
                if (Request["key"] == null) return;
                try
                {
                    // Open records.
                    OpenDB();
                }
                catch
                {
                    return;
                }

				// Reads at most one entry by key and takes item 0; a key that matches no record
				// leaves the fields empty.
				try
				{
					CurrentEntry = Master.CreateAbEntryAccess(this.LoginString).ReadList(Search.KEY(Request["key"]), 1).Item(0);
				}
				catch
				{
					return;
				}
				// Shows the runtime class name of the entry object.
				LoadAPair(labelType, fieldType, "Type:",CurrentEntry.GetType().Name.Replace("Valraria.Data.",""));
				LoadAPair(labelIDentification, fieldIDentification, "IDentification:", CurrentEntry.ClientId.Value);
				LoadAPair(labelDateCreated, fieldDateCreated, "Date created:", ParseMxDateToLongMDYDate(CurrentEntry.CreationDate));
				// A stored time such as "14:05:30.123" becomes "14:05:30" and then "2:05 PM".
				LoadAPair(labelTimeCreated, fieldTimeCreated, "Time created:", ConvertTimeFormat(TrimThousands(CurrentEntry.CreationDate.TimeValue)));
				LoadAPair(labelCreator, fieldCreator, "Creator:", GetUserDisplayNameByKey(this, Master.CreateUserAccess(this.LoginString), CurrentEntry.Creator.Value));
				LoadAPair(labelDateModified, fieldDateModified, "Date modified:", ParseMxDateToLongMDYDate(CurrentEntry.LastModifyDate));
				LoadAPair(labelTimeModified, fieldTimeModified, "Time modified:", ConvertTimeFormat(TrimThousands(CurrentEntry.LastModifyDate.TimeValue)));
				LoadAPair(labelModifiedBy, fieldModifiedBy, "Modified by:", GetUserDisplayNameByKey(this, Master.CreateUserAccess(this.LoginString), CurrentEntry.ModifiedBy.Value));
			}
		}

		/// <summary>
		/// Turns a 24-hour "HH:MM..." string into 12-hour display text. The first two characters
		/// are the hour, and the next three (":MM") are kept as the minutes. Examples: "00:30"
		/// gives "12:30 AM" and "12:10" gives "12:10 PM". An empty string, an hour above 23, a
		/// non-numeric hour or a string shorter than five characters all yield "".
		/// </summary>
		private string ConvertTimeFormat(string aTimeStr)
		{
			int hr;
			string amStr;

			// Convert aTimeStr to display format
			if (aTimeStr == "")
				return "";

			try
			{
				hr = Convert.ToInt16(aTimeStr.Substring(0,2));
				amStr = aTimeStr.Substring(2,3);
				if (hr == 0)
					return "12" + amStr + " AM";
				else if (hr <= 11)
					return hr + amStr + " AM";
				else if (hr == 12)
					return hr + amStr + " PM" ;
				else if (hr <= 23)
					return hr-12 + amStr + " PM" ;
				else
					return "";
			}
			catch (Exception)
			{
				return "";
			}
		}

		private void LoadAPair(Label label, TextBox tbox, string labelValue, string txtValue)
		{
            label.Text   = labelValue;
            tbox.Text    = txtValue;
            // A fixed 160-pixel width keeps every value box the same size.
            tbox.Width   = Unit.Pixel(160);
		}

		/// <summary>
		/// Cuts the string at its first '.', so "09:15:02.500" becomes "09:15:02". Strings without
		/// a dot are returned unchanged.
		/// </summary>
		private string TrimThousands(string timeString)
		{
			int iPos;

			if ((iPos = timeString.IndexOf(".")) > -1)
			{
				return timeString.Substring(0, iPos);
			}
			else
			{
				return timeString;
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the session resource manager and the
		/// Close handler are in place before Page_Load runs.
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
			m_StrResMgr  = (StrResourceMgr) Session["StringResourceManager"];
			btnClose.Click		+= new System.EventHandler(this.btnClose_Click);
		}
		#endregion

		/// <summary>
		/// Writes a script into the postback response that closes the browser window holding the
		/// dialog.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Response.Write("<script>window.close();</script>");
		}
	}
}
