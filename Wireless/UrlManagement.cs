/*
 * Builds the navigation URLs between the mobile pages. Most are paths relative to the current
 * page's folder, and a few root-relative ones are prefixed with the application path. Encodable
 * carries one query-string parameter: it takes its value from an explicit override or from the
 * current request, and offers it raw, URL-encoded, or as an encoded name=value pair. Most builders
 * append that pair, so the target page receives the same parameter name the source page read, and
 * many add a second pair for the parent record. The builders are static and hold no state, while
 * each Encodable keeps the page it was built from so it can encode on every read.
 */
using System;
using System.Web.UI.MobileControls;
using Valraria.Data;

namespace Valraria.Wireless
{
    /// <summary>
    /// Builds the urls used to navigate between the pages of the application.
    /// </summary>
    public class UrlManagement
    {
        /// <summary>
        /// This path is relative to the current folder. The slash-led constants below are joined to
        /// Request.ApplicationPath, as NavigationPageUrl and NoRights do.
        /// </summary>
        public const string PAGE_AB_SEARCH_RESULTS = "SearchResults.aspx";
        public const string PAGE_SESSION_TIMEOUT = "/SessionTimeout.aspx";
        public const string PAGE_REQUEST_TIMEOUT = "/RequestTimeout.aspx";
        public const string PAGE_PortalNavigation = "/PortalNav.aspx";
        public const string PAGE_MaxMobileSyncSettings = "/Content/MaxMobile/Default.aspx";
        public const string PAGE_MaxMobileDashboard = "/Content/Dashboards/Default.aspx";
        public const string PAGE_NoRights = "/Content/Common/NoRights.aspx";
        public const string NAVPAGE_AB_SEARCH_RESULTS = "Content/ABook/SearchResults.aspx";

        public static string NavigationPageUrl(MobilePage mPage)
        {
            return mPage.Request.ApplicationPath + PAGE_PortalNavigation;
        }

        public static void NoRights(MobilePage mPage, string text)
        {
            // The message is URL-encoded into the txt parameter before the redirect, so spaces and
            // ampersands in it survive.
            mPage.RedirectToMobilePage(mPage.Request.ApplicationPath + PAGE_NoRights + "?txt=" + mPage.Server.UrlEncode(text));
        }

        public static string AbSearchContactsResultsUrl()
        {
            return PAGE_AB_SEARCH_RESULTS + "?contacts=1";
        }

        public static string AbDetailsPageUrl(string key)
        {
            return "../ABook/Details.aspx?key=" + key;
        }

        public static string AbEntryAfterDeletePageUrl(MobilePage oPage)
        {
            // Falls back to the address book default page unless the search saved in the session
            // under __ab_srchstr still returns at least one entry; in that case the user goes back
            // to the search results.
            string sUrl = "Default.aspx";

            try
            {
                AddressBookMaster abMaster = SessionManagement.ABMaster(oPage);
                AbEntryAccess entryAccess = abMaster.CreateAbEntryAccess(SessionManagement.LoginString(oPage));
                // A missing session value makes ToString throw. That, like any failure while
                // reading the list, is caught below and yields Default.aspx.
                string sSearchString = oPage.Session["__ab_srchstr"].ToString();
                AbEntryList entries = entryAccess.ReadList(sSearchString, 1);

                if (entries.Count > 0)
                {
                    sUrl = PAGE_AB_SEARCH_RESULTS;
                }
            }
            catch (Exception)
            {
                sUrl = "Default.aspx";
            }

            return sUrl;
        }

        public static string AbEntryDefaultUrl()
        {
            return "../ABook/Default.aspx";
        }

        public static string AbEntryTasksUrl(Encodable key)
        {
            return "../Calendar/AbEntryTasks.aspx?" + key.KeyValue;
        }

        public static string AbEntryApptsUrl(Encodable key)
        {
            return "../Calendar/AbEntryAppts.aspx?" + key.KeyValue;
        }

        public static string AbEntryDeleteUrl(Encodable key)
        {
            return "Delete.aspx?" + key.KeyValue;
        }

        public static string AbEntryWriteEmail(Encodable key, string sEmailAddress)
        {
            return "../ABook/WriteEmail.aspx?" + key.KeyValue + "&email=" + sEmailAddress;
        }

        public static string AppointmentWriteEmail(Encodable key, string sEmailAddress)
        {
            return "../ABook/WriteEmail.aspx?" + key.KeyValue + "&email=" + sEmailAddress;
        }

        public static string CLibraryWriteEmail(Encodable folderKey)
        {
            return "../ABook/WriteEmail.aspx?" + folderKey.KeyValue;
        }

        public static string CLibraryWriteEmailFromSearchResults(Encodable folderKey)
        {
            return "../ABook/WriteEmail.aspx?" + folderKey.KeyValue + "&fromsearchresults=true";
        }

        public static string DocWriteEmail(Encodable docKey, Encodable parentKey)
        {
            // Sends the document pair and the parent pair together, joined by '&'.
            return "../ABook/WriteEmail.aspx?" + docKey.KeyValue + "&" + parentKey.KeyValue;
        }

        public static string AbEntryModifyUrl(Encodable key)
        {
            string sUrl = "";
            // The page is chosen from the object type in the raw key value, checked as Company,
            // then Individual, then Contact. A key for any other type yields an empty string.
            MxKey mxKey = new MxKey(key.Value);

            if (mxKey.IsForObject("Company"))
            {
                sUrl = "ModifyDetailsCompany.aspx?" + key.KeyValue;
            }
            else if (mxKey.IsForObject("Individual"))
            {
                sUrl = "ModifyDetailsIndividual.aspx?" + key.KeyValue;
            }
            else if (mxKey.IsForObject("Contact"))
            {
                sUrl = "ModifyDetailsContact.aspx?" + key.KeyValue;
            }

            return sUrl;
        }

        public static string AbEntryAddContactUrl(Encodable key)
        {
            return "ModifyDetailsContact.aspx?" + key.KeyValue;
        }

        public static string UDFsListUrl(Encodable key)
        {
            return "../UDFs/Default.aspx";
        }

        public static string UDFsListUrl(string sKey)
        {
            return "../UDFs/Default.aspx?key=" + sKey;
        }

        public static string UDFDetailsUrl(Encodable key, Encodable parentKey)
        {
            // Uses the encoded values under the fixed names key and parentKey, so the name stored
            // in each Encodable is not used here. UDFsDeleteUrl, by contrast, keeps the first
            // key's own name.
            return "../UDFs/ModifyUDF.aspx?key=" + key.Encoded + "&parentKey=" + parentKey.Encoded;
        }

        public static string UDFsDeleteUrl(Encodable key, Encodable parentKey)
        {
            return "../UDFs/DeleteUDF.aspx?" + key.KeyValue + "&parentKey=" + parentKey.Encoded;
        }

        public static string CSCaseListUrl(Encodable key)
        {
            return "../CSCases/Default.aspx?" + key.KeyValue;
        }

        public static string CSCaseListAllUrl(Encodable key)
        {
            return "../CSCases/SearchResults.aspx?" + key.KeyValue;
        }

        public static string CSCaseViewAbEntryUrl(Encodable key)
        {
            return "../ABook/Details.aspx?" + key.KeyValue;
        }

        public static string CSCaseDetailsUrl(Encodable key)
        {
            return "../CSCases/Details.aspx?key=" + key.Value;
        }

        public static string CSCaseEditContactUrl(Encodable key, string mode)
        {
            return "../ABook/EntryPicker.aspx?" + key.KeyValue + "&mode=" + mode;
        }

        public static string CSCaseAssignCaseUrl(Encodable key)
        {
            return "../CSCases/AssignCase.aspx?" + key.KeyValue;
        }

        public static string CSCaseEscalateCaseUrl(Encodable key)
        {
            return "../CSCases/EscalateCase.aspx?" + key.KeyValue;
        }

        public static string CSCaseResolveCaseUrl(Encodable key)
        {
            return "../CSCases/ResolveCase.aspx?" + key.KeyValue;
        }

        public static string CSCaseAddUrl(Encodable parentKey, Encodable contactKey)
        {
            return "../CSCases/Modify.aspx?" + parentKey.KeyValue + "&" + contactKey.KeyValue;
        }

        public static string CSCaseAddUrl(Encodable parentKey)
        {
            return "../CSCases/Modify.aspx?" + parentKey.KeyValue;
        }

        public static string CSCaseModifyUrl(Encodable key)
        {
            return "../CSCases/Modify.aspx?" + key.KeyValue;
        }

        public static string CSCaseDeleteUrl(Encodable key)
        {
            return "../CSCases/Delete.aspx?" + key.KeyValue;
        }

        public static string CSCaseActionsUrl(Encodable key, string mode)
        {
            return "../CSCases/Actions.aspx?" + key.KeyValue + "&mode=" + mode;
        }

        public static string OpportunityListUrl(Encodable key)
        {
            return "../Opportunities/Default.aspx?" + key.KeyValue;
        }

        public static string OpportunityListAllUrl(Encodable key)
        {
            return "../Opportunities/SearchResults.aspx?" + key.KeyValue;
        }

        public static string OppViewAbEntryUrl(Encodable key)
        {
            return "../ABook/Details.aspx?" + key.KeyValue;
        }

        public static string CLibraryListUrl(Encodable folderKey)
        {
            // The parameterless overload ends with '?', so the pair is appended directly after it.
            return CLibraryListUrl() + folderKey.KeyValue;
        }

        public static string CLibraryListUrl()
        {
            return "../CompanyLibrary/Default.aspx?";
        }

        public static string CLibrarySearchUrl(Encodable folderKey, string mode)
        {
            return "../CompanyLibrary/SearchDoc.aspx?" + folderKey.KeyValue + "&mode=" + mode;
        }

        public static string CLibraryListAllUrl(Encodable folderKey)
        {
            return "../CompanyLibrary/SearchResults.aspx?" + folderKey.KeyValue;
        }

        public static string CLibraryPickRecipientUrl(Encodable key, string mode, string field)
        {
            return "../ABook/EntryPicker.aspx?" + key.KeyValue + "&mode=" + mode + "&field=" + field;
        }

        public static string CLibraryPickRecipientUrl(Encodable docKey, Encodable parentKey, string mode, string field)
        {
            return "../ABook/EntryPicker.aspx?" + docKey.KeyValue + "&" + parentKey.KeyValue + "&mode=" + mode + "&field=" + field;
        }

        public static string NoteListUrl(Encodable key, Encodable keyParent)
        {
            return "../Notes/Default.aspx?" + key.KeyValue + "&" + keyParent.KeyValue;
        }

        public static string NoteListAllUrl(Encodable key, Encodable keyParent)
        {
            return "../Notes/SearchResults.aspx?" + key.KeyValue + "&" + keyParent.KeyValue;
        }

        public static string NoteDetailsUrl(Encodable key, Encodable keyParent)
        {
            return "Details.aspx?" + key.KeyValue + "&" + keyParent.KeyValue;
        }

        public static string NoteModifyUrl(Encodable key, Encodable keyParent)
        {
            return "ModifyDetails.aspx?" + key.KeyValue + "&" + keyParent.KeyValue;
        }

        public static string NoteAddUrl(Encodable keyParent)
        {
            return "../Notes/ModifyDetails.aspx?" + keyParent.KeyValue;
        }

        public static string NoteDeleteUrl(Encodable key, Encodable keyParent)
        {
            return "Delete.aspx?" + key.KeyValue + "&" + keyParent.KeyValue;
        }

        public static string NoteParentUrl(Encodable keyParent)
        {
            MxKey mxKey = new MxKey(keyParent.Value);
            // Renames the parent parameter so the parent's own details page reads it as its key:
            // an Encodable named parentkey with value 42 gives parentkey=42, which is rewritten to
            // key=42. Replace is case-sensitive and rewrites every occurrence.
            string sKeyValue = keyParent.KeyValue.Replace("parentkey=", "key=");

            // Cases and opportunities go to their own details pages, and every other parent type
            // goes to the address book details page.
            if (mxKey.IsForObject("CSCase"))
            {
                return "../CSCases/Details.aspx?" + sKeyValue;
            }
            else if (mxKey.IsForObject("Opportunity"))
            {
                return "../Opportunities/Details.aspx?" + sKeyValue;
            }
            else
            {
                return "../ABook/Details.aspx?" + sKeyValue;
            }
        }

        public static string DocListUrl(Encodable key, Encodable keyParent)
        {
            return "../Documents/Default.aspx?" + key.KeyValue + "&" + keyParent.KeyValue;
        }

        public static string DocListAllUrl(Encodable key, Encodable keyParent)
        {
            return "../Documents/SearchResults.aspx?" + key.KeyValue + "&" + keyParent.KeyValue;
        }

        public static string DocDetailsUrl(Encodable key, Encodable keyParent)
        {
            return "../Documents/Details.aspx?" + key.KeyValue + "&" + keyParent.KeyValue;
        }

        public static string DocDeleteUrl(Encodable key, Encodable keyParent)
        {
            return "../Documents/Delete.aspx?" + key.KeyValue + "&" + keyParent.KeyValue;
        }

        public static string DocParentUrl(Encodable keyParent)
        {
            MxKey mxKey = new MxKey(keyParent.Value);
            // Same routing as NoteParentUrl: the parent parameter is renamed to key, and a CSCase
            // or Opportunity key picks its own details page while any other key picks the address
            // book one.
            string sKeyValue = keyParent.KeyValue.Replace("parentkey=", "key=");

            if (mxKey.IsForObject("CSCase"))
            {
                return "../CSCases/Details.aspx?" + sKeyValue;
            }
            else if (mxKey.IsForObject("Opportunity"))
            {
                return "../Opportunities/Details.aspx?" + sKeyValue;
            }
            else
            {
                return "../ABook/Details.aspx?" + sKeyValue;
            }
        }

        public static string EditAppointmentUrl(Encodable key)
        {
            // Built from the parameterless overload, so both share one page path.
            return EditAppointmentUrl() + "?" + key.KeyValue;
        }

        public static string EditAppointmentUrl()
        {
            return "../Calendar/EditAppointment.aspx";
        }

        public static string EditProductsUrl(string ProductsUdfKey, string parentKey, bool newCase)
        {
            // The bool becomes newCase=true or newCase=false, and the two key strings are appended
            // as passed, without encoding.
            return EditProductsUrl() + "?key=" + ProductsUdfKey + "&parentKey=" + parentKey + (newCase ? "&newCase=true" : "&newCase=false");
        }

        public static string EditProductsUrl()
        {
            return "../UDFs/ModifyUDF.aspx";
        }

        public static string EditCategoriesUrl(string CategoriesUdfKey, string parentKey, bool newCase)
        {
            // Targets the same ModifyUDF page as the products editor and differs only in the UDF
            // key passed in.
            return EditProductsUrl() + "?key=" + CategoriesUdfKey + "&parentKey=" + parentKey + (newCase ? "&newCase=true" : "&newCase=false");
        }

        public static string EditCategoriesUrl()
        {
            return "../UDFs/ModifyUDF.aspx";
        }

        public static string EditTaskUrl(Encodable key)
        {
            return EditTaskUrl() + "?" + key.KeyValue;
        }

        public static string EditTaskUrl()
        {
            return "../Calendar/EditTask.aspx";
        }

        public static string AppointmentDetailsUrl(string key)
        {
            return "../Calendar/DetailsAppt.aspx?key=" + key;
        }

        public static string AppointmentRecurrinigDetailsUrl(Encodable key)
        {
            return "DetailsRecAppt.aspx?" + key.KeyValue;
        }

        public static string TaskDetailsUrl(string key)
        {
            return "DetailsTask.aspx?key=" + key;
        }

        public static string ModifyFavoriteListUrl(Encodable key, string type, string mode)
        {
            return "../FavoriteLists/ModifyFavoriteList.aspx?" + key.KeyValue + "&type=" + type + "&mode=" + mode;
        }

        public static string ModifyABookFavoriteListParentUrl(Encodable key)
        {
            return "../ABook/Details.aspx?" + key.KeyValue;
        }

        public static string ModifyCSCaseFavoriteListParentUrl(Encodable key)
        {
            return "../CSCases/Details.aspx?" + key.KeyValue;
        }

        public static string ModifyOppFavoriteListParentUrl(Encodable key)
        {
            return "../Opportunities/Details.aspx?" + key.KeyValue;
        }

        /// <summary>
        /// parameters holds address, city, state, zip and country separated by '|'
        /// </summary>
        public static string DrawMapUrl(string parameters)
        {
            // StringSplitOptions.None keeps empty parts, so a|||d|e still counts five and yields a
            // URL with blank city, state and zip. Any other count returns an empty string, and the
            // parts go into the URL without encoding.
            string[] parts = parameters.Split(new string[] { "|" }, StringSplitOptions.None);

            if (parts.Length == 5)
            {
                return string.Format("http://mapping.example/mapping/mappingredirect_mobile.html?address={0}&city={1}&state={2}&zip={3}&country={4}",
                    parts[0], parts[1], parts[2], parts[3], parts[4]);
            }

            return "";
        }
    }

    /// <summary>
    /// A value passed in the query string together with its parameter name.
    /// </summary>
    public class Encodable
    {
        /// <summary>
        /// The page is kept so that Encoded and KeyValue can call its Server.UrlEncode each time
        /// they are read.
        /// </summary>
        private MobilePage page;
        private string theKey;
        private string theValue;

        public string Value
        {
            get
            {
                return theValue;
            }
        }

        public string Encoded
        {
            get
            {
                return page.Server.UrlEncode(Value);
            }
        }

        public string KeyValue
        {
            get
            {
                // Example: name key with value a+b gives key=a%2bb, since UrlEncode escapes the
                // plus sign.
                return theKey + "=" + page.Server.UrlEncode(Value);
            }
        }

        public Encodable(MobilePage ParentPage, string KeyOfEncodedString, bool CareAboutSpace, string KeyValue)
        {
            _const(ParentPage, KeyOfEncodedString, CareAboutSpace, KeyValue);
        }

        public Encodable(MobilePage ParentPage, string KeyOfEncodedString, bool CareAboutSpace)
        {
            _const(ParentPage, KeyOfEncodedString, CareAboutSpace, "");
        }

        public Encodable(MobilePage ParentPage, string KeyOfEncodedString)
        {
            // Defaults CareAboutSpace to true and reads the value from the query string.
            _const(ParentPage, KeyOfEncodedString, true, "");
        }

        private void _const(MobilePage ParentPage, string KeyOfEncodedString, bool CareAboutSpace, string KeyValueOverride)
        {
            theKey = KeyOfEncodedString;
            page = ParentPage;

            // An empty override counts as none, so the value is then read from the request.
            if (KeyValueOverride.Length > 0)
            {
                theValue = KeyValueOverride;
            }
            else
            {
                // A missing parameter throws with its name in the message; a parameter that is
                // present but empty is accepted as an empty value.
                if (page.Request.QueryString[theKey] == null)
                {
                    throw new Exception(string.Format("This page expects parameter '{0}' in the URL. Please supply the parameter", theKey));
                }
                // The request has already decoded the query string once, and decoding it again
                // turns any '+' into a space.
                theValue = page.Server.UrlDecode(page.Request.QueryString[theKey]);
            }

            if (CareAboutSpace)
            {
                // Every space becomes '+', so a value read as a b is kept as a+b; with
                // CareAboutSpace false, spaces stay as they are.
                theValue = theValue.Replace(" ", "+");
            }
        }
    }
}
