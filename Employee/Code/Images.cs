using System;
using System.Web.UI;

namespace Valraria.Employee
{
	/// <summary>
	/// The portal's image URLs, under "{portal root}/images/" once SetPortalFolderName has run.
	/// </summary>
	public class Images
	{
		protected static string GeneralImagesFolder = "images/";

		/// <summary>
		/// Takes the portal root from the session ("PortalRootName").
		/// </summary>
		public static void SetPortalFolderName(Page page)
		{
			SetPortalFolderName(page.Session["PortalRootName"]);
		}

		/// <summary>
		/// The images folder becomes the application's "images/" folder; null leaves it as it is. (The
		/// session's root is the application's path in lower case, which the server would not find.)
		/// </summary>
		public static void SetPortalFolderName(object portalRoot)
		{
			if (portalRoot != null)
				GeneralImagesFolder = (System.Web.HttpRuntime.AppDomainAppVirtualPath ?? portalRoot.ToString()).TrimEnd('/') + "/images/";
		}

		public static string Tag(string imageUrl)
		{
			return "<img src='" + imageUrl + "' border=0>";
		}

		/// <summary>
		/// "calendar/icon{type}_off.gif" under the images folder.
		/// </summary>
		public static string ImageUrlOfTaskIcon(int _iconType)
		{
			return GeneralImagesFolder + "calendar/icon" + _iconType + "_off.gif";
		}

		public class Hotlist
		{
			public static string CheckedIcon { get { return GeneralImagesFolder + "HotlistGrid/complete.gif"; } }
			public static string UncheckedIcon { get { return GeneralImagesFolder + "HotlistGrid/incomplete.gif"; } }
		}

		public class Common
		{
			public static string SpacerImage { get { return GeneralImagesFolder + "spacer.gif"; } }
		}

		public class AdvSearch
		{
			public static string NotEqual { get { return GeneralImagesFolder + "AdvSearch/btnNotEqual.gif"; } }
			public static string Equal { get { return GeneralImagesFolder + "AdvSearch/btnEqual.gif"; } }
		}

		public class CSCaseGrid
		{
			public static string CSCase { get { return GeneralImagesFolder + "CSCaseGrid/ico_case.gif"; } }
		}

		public class OppGrid
		{
			public static string Opportunity { get { return GeneralImagesFolder + "OppGrid/ico_opportunity.gif"; } }
			public static string New { get { return GeneralImagesFolder + "OppGrid/ico_new.gif"; } }
			public static string Updated { get { return GeneralImagesFolder + "OppGrid/ico_update.gif"; } }
			public static string InProgress { get { return GeneralImagesFolder + "OppGrid/ico_inProgress.gif"; } }
			public static string Won { get { return GeneralImagesFolder + "OppGrid/ico_won.gif"; } }
			public static string Lost { get { return GeneralImagesFolder + "OppGrid/ico_lost.gif"; } }
			public static string Abandoned { get { return GeneralImagesFolder + "OppGrid/ico_abandoned.gif"; } }
			public static string Suspended { get { return GeneralImagesFolder + "OppGrid/ico_suspended.gif"; } }
		}

		public class ABGrid
		{
			public static string Unknown { get { return GeneralImagesFolder + "AbGrid/ico_unknown.gif"; } }
			public static string CollapseIcon { get { return GeneralImagesFolder + "AbGrid/collapse.gif"; } }
			public static string ExpandIcon { get { return GeneralImagesFolder + "AbGrid/expand.gif"; } }
			public static string Individual { get { return GeneralImagesFolder + "AbGrid/ico_individual.gif"; } }
			public static string Contact { get { return GeneralImagesFolder + "AbGrid/ico_contact.gif"; } }
			public static string Company { get { return GeneralImagesFolder + "AbGrid/ico_company.gif"; } }
			public static string IndividualLead { get { return GeneralImagesFolder + "AbGrid/lead_individual.gif"; } }
			public static string ContactLead { get { return GeneralImagesFolder + "AbGrid/lead_contact.gif"; } }
			public static string CompanyLead { get { return GeneralImagesFolder + "AbGrid/lead_company.gif"; } }
		}

		public class CompanyLibrary
		{
			public static string FolderIcon { get { return GeneralImagesFolder + "CompanyLibrary/icoFolder.gif"; } }
			public static string DocumentIcon { get { return GeneralImagesFolder + "CompanyLibrary/icoDocument.gif"; } }
			public static string NoteIcon { get { return GeneralImagesFolder + "CompanyLibrary/icoNote.gif"; } }
		}

		public class UDF
		{
			public static string AlphaNumeric { get { return GeneralImagesFolder + "UDF/icoUDF_alphnumeric.gif"; } }
			public static string Table { get { return GeneralImagesFolder + "UDF/icoUDF_table.gif"; } }
			public static string Date { get { return GeneralImagesFolder + "UDF/icoUDF_date.gif"; } }
			public static string Numeric { get { return GeneralImagesFolder + "UDF/icoUDF_number.gif"; } }
			public static string Mandatory { get { return GeneralImagesFolder + "UDF/icoStar.gif"; } }
			public static string Folder { get { return GeneralImagesFolder + "UDF/icoUDF.gif"; } }
		}
	}
}
