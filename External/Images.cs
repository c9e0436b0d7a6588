/*
 * Supplies image URLs and small img-tag strings for portal pages. Each path is built by adding a
 * file name to GeneralImagesFolder, which SetPortalFolderName sets to the session's
 * "PortalRootName" value plus "/images/". The nested classes copy the folder into their static
 * fields when the runtime initializes each class, no later than first use, so SetPortalFolderName
 * must run before any nested class is touched. A later call changes only results that read
 * GeneralImagesFolder at call time, such as ImageUrlOfTaskIcon and ImageUrlTransparentIcon. Before
 * any call the folder is null, and concatenation treats it as empty, so paths lack the portal
 * prefix.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Valraria.External
{
	/// <summary>
	/// Image paths and image tags used by the portal pages.
	/// </summary>
	public class Images
	{
		public Images()
		{
		}
		/// <summary>
		/// Only SetPortalFolderName writes or reads this field.
		/// </summary>
		private static string PortalFolderName;
		/// <summary>
		/// Null until SetPortalFolderName receives a non-null value. Being static, one value is
		/// shared by every request in the application domain, and the last call wins.
		/// </summary>
		protected static string GeneralImagesFolder;


		public static string Tag(string imageUrl) 
		{
			// The URL is inserted as given inside single quotes, with no encoding.
			return "<img src='" + imageUrl + "' border=0>";
		}

		public static string TagWithID(string imageUrl, string ID) {
			// The id and name attributes get the same value.
			return "<img src='" + imageUrl + "' border=0" + " id='" + ID + "' name='" + ID + "'" + ">";
		}
		public static string TagWithAlt(string imageUrl, string sAltText)
		{
			// The alt text is inserted unencoded inside single quotes.
			return "<img src='" + imageUrl + "' border=0 alt='" + sAltText + "'>";
		}
		public static string ImageUrlOfTaskIcon(int _iconType) 
		{
		// Example: icon type 3 gives GeneralImagesFolder plus "calendar/icon3_off.gif". The folder
		// is read at each call, so the result follows the current folder.
		return GeneralImagesFolder + "calendar/icon" + _iconType + "_off.gif";
		}
		
		public static string ImageUrlTransparentIcon (int width) 
		{
		// Width 0 returns the plain path. For a nonzero width, the result is meant to sit inside a
		// double-quoted src attribute. Width 5 returns the path, a closing quote, then width="5 ;
		// placed in src="...", the markup becomes src=".../spacer.gif" width="5".
		if (width == 0) 
		{
				return GeneralImagesFolder + "spacer.gif";
			}
			else
				return GeneralImagesFolder + "spacer.gif\" width=\"" + width.ToString();
	}
		/// <summary>
		/// generate the image tag with click event to submit.
		/// default: name and id are the same string which equals to _key.
		/// </summary>
		/// <param name="imageUrl"> the url of the target image</param>
		/// <param name="_key"> name of the query string for posting</param>
		/// <param name="_value"> value of the query string for posting</param>
		/// <param name="_formname">form to be submitted</param>
		/// <returns>html image tag with attribute onclick that posts a HTML form</returns>
		public static string SubmitButton(string imageUrl, string _key, string _value, string _formname) 
		{
			// The key also serves as the button's id and name.
			return SubmitButtonWithID(imageUrl, _key, _value, _formname, _key);
		}
		/// <summary>
		/// generate the image tag with click event to submit
		/// </summary>
		/// <param name="imageUrl">the url of the image to submit</param>
		/// <param name="_key">name of the query string for posting</param>
		/// <param name="_value"> value of the query string for posting</param>
		/// <param name="_formname"> form to be submitted</param>
		/// <param name="_id"> id and name of the submit button</param>
		/// <returns> html image tag with attribute onclick that posts a HTML form</returns>
		public static  string SubmitButtonWithID(string imageUrl, string _key, string _value, string _formname, string _id) 
		{
			//build string to write
			string _s = "";
			// There are three cases. A key and value give the statement key="value"; a key alone
			// gives key; an empty key gives nothing. The form's submit() call follows in every
			// case. Example: key "act", value "save" and form "f1" give onclick='act="save";
			// f1.submit();'.
			if (_key != "" && _value != "") 
			{
				_s = _key + "=\"" + _value + "\"; ";
			}
			else if (_key != "" && _value == "") 
			{
				_s = _key + ";";
			}

			return "<img id='" + _id + "' name='" + _id + "' src='" + imageUrl + "' border=0 " + "onclick='" + _s + _formname + ".submit();' style='cursor:hand'>";
		}

		/// <summary>
		/// Reads "PortalRootName" from the session; a missing entry leaves the folders unchanged.
		/// </summary>
		public static void SetPortalFolderName(System.Web.UI.Page p)
		{
			// Reads the entry from the page's session and passes it to the object overload.
			SetPortalFolderName(p.Session["PortalRootName"]);
		}

		public static void SetPortalFolderName(object s)
		{
			// Example: "Portal" sets GeneralImagesFolder to "Portal/images/".
			if (s != null)
			{
				PortalFolderName = s.ToString();
				GeneralImagesFolder = PortalFolderName + "/images/";
			}
		}

		/// <summary>
		/// Public and writable; like the other static fields, it is shared across the application
		/// domain.
		/// </summary>
		public static string HighLightColor = "#dce1ff";

		public class Common 
		{
			/// <summary>
			/// A width or height of zero or less is left out, and styles stays empty. Example:
			/// Spacer(10, 0) returns "&lt;img src='...spacer.gif' width=10&gt;", using SpacerImage
			/// as fixed when Common was initialized.
			/// </summary>
			public static string Spacer(int w, int h) 
			{
				string attr = "";
				string styles = "";
                if (w > 0) attr = " width=" + w;
                if (h > 0) attr += " height=" + h;
                return "<img src='" + SpacerImage +"'" + attr + styles + ">";
			}
			
			/// <summary>
			/// Copied from GeneralImagesFolder when Common is initialized, not at each use.
			/// </summary>
			public static string SpacerImage = GeneralImagesFolder + "spacer.gif";
			public static string SearchButton = GeneralImagesFolder + "search.gif";
			public static string EllipseButton = GeneralImagesFolder + "btnEllipse.gif";
			public static string ClientLogo = GeneralImagesFolder + "clientLogo.gif";
		}
		public class MenuSection 
		{
			/// <summary>
			/// Static initializers run in declaration order, so ImagesFolder is set before the
			/// fields below read it.
			/// </summary>
			private static string ImagesFolder = GeneralImagesFolder + "MenuSection/";
			public static string RightBorderBackGround = ImagesFolder + "menu_rg_border.jpg";
			public static string SearchButton = ImagesFolder + "Search_button.gif";
			public static string AdvancedSearchButton = ImagesFolder + "advancedSearch_button.gif";

			/// <summary>
			/// Gives the nested ModuleTabs and Shortcuts classes the menu folder. Reading it from
			/// them makes MenuSection initialize first.
			/// </summary>
			protected static string MenuSectionImagesFolder = ImagesFolder;

			public class ModuleTabs 
			{
				/// <summary>
				/// Example: with folder "Portal/images/", this becomes
				/// "Portal/images/MenuSection/ModuleTabs/".
				/// </summary>
				private static string ImagesFolder = MenuSectionImagesFolder + "ModuleTabs/";
				public static string Heading = ImagesFolder + "gBar_top.gif";
				public static string BackGround = ImagesFolder + "gBar_bottom.jpg";
				/// <summary>
				/// ModeOff and ModeOn are parallel, three entries each: the same index gives the
				/// off and on image of one tab.
				/// </summary>
				public static string[] ModeOff = {ImagesFolder + "salesTab_off.gif", ImagesFolder + "marketingTab_off.gif", ImagesFolder + "serviceTab_off.gif"};
				public static string[] ModeOn = {ImagesFolder + "salesTab_on.gif", ImagesFolder + "marketingTab_on.gif", ImagesFolder + "serviceTab_on.gif"};
			}

			public class Shortcuts 
			{
				public static string ImagesFolder = MenuSectionImagesFolder + "Shortcuts/";
			}
		}

		public class AdvSearch 
		{
			private static string ImagesFolder = GeneralImagesFolder + "AdvSearch/";
			public static string NotEqual = ImagesFolder + "btnNotEqual.gif";
			public static string Equal = ImagesFolder + "btnEqual.gif";
		}

		public class Hotlist 
		{
			private static string ImagesFolder = GeneralImagesFolder + "HotlistGrid/";
			public static string CheckedIcon = ImagesFolder + "complete.gif";
			public static string UncheckedIcon = ImagesFolder + "incomplete.gif";
		}

		public class ABGrid 
		{
			private static string ImagesFolder = GeneralImagesFolder + "ABGrid/";
			public static string Individual = ImagesFolder + "ico_individual.gif";
			public static string Contact = ImagesFolder + "ico_contact.gif";
			public static string Company = ImagesFolder + "ico_company.gif";

			public static string IndividualLead = ImagesFolder + "lead_individual.gif";
			public static string ContactLead = ImagesFolder + "lead_contact.gif";
			public static string CompanyLead = ImagesFolder + "lead_company.gif";
			
			public static string CollapseIcon = ImagesFolder + "collapse.gif";
			public static string ExpandIcon = ImagesFolder + "expand.gif";

			public static string DetailsBackGround = ImagesFolder + "silver_grad.jpg";

			public static string GoFirstPage = ImagesFolder + "btnFirstPage.gif";
			public static string GoLastPage = ImagesFolder + "btnLastPage.gif";
			public static string FooterCorner = ImagesFolder + "corner2.gif";
		}

		public class CSCaseGrid 
		{
			private static string ImagesFolder = GeneralImagesFolder + "CSCaseGrid/";
			public static string CSCase = ImagesFolder + "ico_case.gif";
		}

		public class OppGrid 
		{
			private static string ImagesFolder = GeneralImagesFolder + "OppGrid/";

			public static string Opportunity = ImagesFolder + "ico_opportunity.gif";
			public static string Abandoned = ImagesFolder + "ico_abandoned.gif";
			public static string InProgress = ImagesFolder + "ico_inProgress.gif";
			public static string Lost = ImagesFolder + "ico_lost.gif";
			/// <summary>
			/// Builds the same folder from GeneralImagesFolder directly instead of through
			/// ImagesFolder, which gives the same path.
			/// </summary>
			public static string New=Images.GeneralImagesFolder + "OppGrid/ico_new.gif";

			public static string Suspended = ImagesFolder + "ico_suspended.gif";
			public static string Updated = ImagesFolder + "ico_update.gif";
			public static string Won = ImagesFolder + "ico_won.gif";

			public static string Btn_StepSummary_Enabled = ImagesFolder + "btn_stepSummary.gif";
			public static string Btn_StepSummary_Disabled = ImagesFolder + "btn_stepSummary_Disable.gif";

			public static string Btn_OppAnalysis_Enabled = ImagesFolder + "btn_oppAnalysis.gif";
			public static string Btn_OppAnalysis_Disabled = ImagesFolder + "btn_oppAnalysis_Disable.gif";

			public static string Btn_ViewInAB_Enabled = ImagesFolder + "btn_ViewInAddressBook.gif";
			public static string Btn_ViewInAB_Disabled = ImagesFolder + "btn_ViewInAddressBook_Disabled.gif";
		}

		public class UDF 
		{
			/// <summary>
			/// Example: with folder "Portal/images/", the UDF icons resolve under
			/// "Portal/images/UDFTree/".
			/// </summary>
			private static string ImagesFolder = GeneralImagesFolder + "UDFTree/";
			public static string AlphaNumeric = ImagesFolder + "icoUDF_alphnumeric.gif";
			public static string Table = ImagesFolder + "icoUDF_table.gif";
			public static string Date = ImagesFolder + "icoUDF_date.gif";
			public static string Numeric = ImagesFolder + "icoUDF_number.gif";
			public static string Mandatory = ImagesFolder + "icoStar.gif";
			public static string Folder = ImagesFolder + "icoUDF.gif";
		}

		public class CampaignGrid 
		{
			private static string ImagesFolder = GeneralImagesFolder + "CampaignGrid/";
			public static string Abandoned = ImagesFolder + "status_abandoned.gif";
			public static string InProgress = ImagesFolder + "status_progress.gif";
			public static string Lost = ImagesFolder + "status_fail.gif";
			public static string New = ImagesFolder + "status_new.gif";
			public static string Suspended = ImagesFolder + "status_suspend.gif";
			public static string Updated = ImagesFolder + "status_updated.gif";
			public static string Complete = ImagesFolder + "status_complete.gif";
			//campaign types
			public static string Type_Auto = ImagesFolder + "icoFixDateCamp.gif";
			public static string Type_Rec_Auto = ImagesFolder + "icoOnGoingCamp.gif";
			public static string Type_Web = ImagesFolder + "icoWebCamp.gif";
			public static string Type_Manual = ImagesFolder + "icoTraditionalComp.gif";
		}

		public class ExtLinks
		{
			/// <summary>
			/// This folder sits below Popup, as "Popup/LinksAdmin/".
			/// </summary>
			private static string ImagesFolder = GeneralImagesFolder + "Popup/LinksAdmin/";
			public static string GroupsHeader = ImagesFolder + "groupTitle.gif";
		}

		public class AutoCampaign
		{
			private static string ImagesFolder = GeneralImagesFolder + "Popup/";
			public static string BackButton = ImagesFolder + "btnBack_enable.gif";
			public static string BackButtonDisabled = ImagesFolder + "btnBack_disable.gif";
			public static string NextButton = ImagesFolder + "btnNext2.gif";
			public static string FinishButton = ImagesFolder + "btnFinish2.gif";
			/// <summary>
			/// This resolves to the same file as Popup.CancelButton.
			/// </summary>
			public static string CancelButton = ImagesFolder + "btnCancel.gif";
		}

		public class Popup 
		{
			private static string ImagesFolder = GeneralImagesFolder + "Popup/";

			public static string AbEntryAddress = ImagesFolder + "btnAddress.gif";
			public static string ArrowUp = ImagesFolder + "btnUp.gif";
			public static string ArrowDown = ImagesFolder + "btnDown.gif";
			public static string ArrowUpDisabled = ImagesFolder + "btnUpDisabled.gif";
			public static string ArrowDownDisabled = ImagesFolder + "btnDownDisabled.gif";
			public static string TopMenuWhiteCorner = ImagesFolder + "corner3.gif";
			public static string TopMenuGrayCorner = ImagesFolder + "corner3gray.gif";

			public static string AddContactButton = ImagesFolder + "btnAddContact.gif";

			public static string ContactsHeading = ImagesFolder + "contactTab.gif";
			public static string CompanyHeading = ImagesFolder + "companyTab.gif";
			public static string IndividualHeading = ImagesFolder + "individualTab.gif";

			public static string ActionsCorner = ImagesFolder + "corner4.gif";
			public static string ActionsButton = ImagesFolder + "btnAction_topCorner.gif";
			public static string EditButton = ImagesFolder + "btnEdit_topCorner.gif";

			public static string CloseButton = ImagesFolder + "btnClose.gif";
			public static string SaveButton = ImagesFolder + "btnSave.gif";
			public static string CancelButton = ImagesFolder + "btnCancel.gif";
			public static string Shadow1 = ImagesFolder + "popup_shadow1.jpg";
			public static string Shadow2 = ImagesFolder + "popup_shadow2.jpg";

			/// <summary>
			/// Taken from the CalendarControl folder, not the Popup folder.
			/// </summary>
			public static string CalendarIcon = GeneralImagesFolder + "CalendarControl/btn_calendar.gif";

			/// <summary>
			/// Each menu's On and Off arrays are parallel index by index. There are six entries
			/// here, four for the Opp menu, and three each for the CSCase and Camp menus.
			/// </summary>
			public static string[] ABTopMenuItemModeOn = {ImagesFolder + "tab_basicInfo_on.gif",
															ImagesFolder + "tab_CS_on.gif",
															ImagesFolder + "tab_campaign_on.gif",
															ImagesFolder + "tab_opportunity_on.gif",
															ImagesFolder + "tab_note_on.gif",
															ImagesFolder + "tab_document_on.gif"};

			public static string[] ABTopMenuItemModeOff = {ImagesFolder + "tab_basicInfo_off.gif",
															 ImagesFolder + "tab_CS_off.gif",
															 ImagesFolder + "tab_campaign_off.gif",
															 ImagesFolder + "tab_opportunity_off.gif",
															 ImagesFolder + "tab_note_off.gif",
															 ImagesFolder + "tab_document_off.gif"};

			public static string[] OppTopMenuItemModeOn = {ImagesFolder + "tab_basicInfo_on.gif",
															ImagesFolder + "tab_partner_on.gif",
															ImagesFolder + "tab_note_on.gif",
															ImagesFolder + "tab_document_on.gif"};

			public static string[] OppTopMenuItemModeOff = {ImagesFolder + "tab_basicInfo_off.gif",
															 ImagesFolder + "tab_partner_off.gif",
															 ImagesFolder + "tab_note_off.gif",
															 ImagesFolder + "tab_document_off.gif"};

			public static string[] CSCaseTopMenuItemModeOn = {ImagesFolder + "tab_basicInfo_on.gif",
															ImagesFolder + "tab_note_on.gif",
															ImagesFolder + "tab_document_on.gif"};

			public static string[] CSCaseTopMenuItemModeOff = {ImagesFolder + "tab_basicInfo_off.gif",
															 ImagesFolder + "tab_note_off.gif",
															 ImagesFolder + "tab_document_off.gif"};
			
			public static string[] CampTopMenuItemModeOn = {ImagesFolder + "tab_basicInfo_on.gif",
																ImagesFolder + "tab_note_on.gif",
																ImagesFolder + "tab_document_on.gif"};

			public static string[] CampTopMenuItemModeOff = {ImagesFolder + "tab_basicInfo_off.gif",
																 ImagesFolder + "tab_note_off.gif",
																 ImagesFolder + "tab_document_off.gif"};
		}

		public class MailingAddressDialog
		{
			private static string ImagesFolder = GeneralImagesFolder + "Popup/";
			
			/// <summary>
			/// The add button comes from the AdvSearch folder; the other buttons come from Popup.
			/// </summary>
			public static string AddButton = GeneralImagesFolder + "AdvSearch/btnAdd.gif";
			public static string ModifyButton = ImagesFolder + "btnModify.gif";
			public static string DeleteButton = ImagesFolder + "btnDelete2.gif";
			public static string SelectButton = ImagesFolder + "btnSelect.gif";

			public static string ModifyButtonDisabled = ImagesFolder + "btnModify_disable.gif";
			public static string DeleteButtonDisabled = ImagesFolder + "btnDelete2_disable.gif";
			public static string SelectButtonDisabled = ImagesFolder + "btnSelect_disable.gif";		
		}

		public class CompanyLibrary 
		{
			private static string ImagesFolder = GeneralImagesFolder + "CompanyLibrary/";
			public static string RootIcon = ImagesFolder + "icoCompanyLibrary.gif";
			public static string DocumentIcon = ImagesFolder + "icoDocument.gif";
		}

       /// <summary>
       /// Plain string constants that do not depend on the image folder, so SetPortalFolderName
       /// does not affect them.
       /// </summary>
       public class TypeName
		{
			public class AddressBook
			{
				public const String Company = "Company";
				public const String Contact = "Contact";
				public const String Individual = "Individual";

				public class Lead
				{
					public const String Company = "Company_Lead";
					public const String Contact = "Contact_Lead";
					public const String Individual = "Individual_Lead";
				}
			}

			public class Opportunity
			{
				public const String New = "Opportunity_New";
				public const String Updated = "Opportunity_Updated";
				public const String InProgress = "Opportunity_InProgress";
				public const String Won = "Opportunity_Won";
				public const String Lost = "Opportunity_Lost";
				public const String Abandoned = "Opportunity_Abandoned";
				public const String Suspended = "Opportunity_Suspended";
			}

			public class Campaign
			{
				public const String New = "Campaign_New";
				public const String Updated = "Campaign_Updated";
				public const String InProgress = "Campaign_InProgress";
				/// <summary>
				/// The value is "Campaign_Completed", which differs from the constant name.
				/// </summary>
				public const String Complete = "Campaign_Completed";
				public const String Fail = "Campaign_Fail";
				public const String Abandoned = "Campaign_Abandoned";
				public const String Suspended = "Campaign_Suspended";
			}
		}


	}
}
