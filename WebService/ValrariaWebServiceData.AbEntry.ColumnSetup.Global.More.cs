/*
 * Exposes five web methods on the partial web service class, each wrapping one call into the
 * Valraria.Data layer and turning its outcome into a bool result plus an out ErrorMessage. Four
 * methods share one path: get an AddressBookMaster from GetAddressBookMaster, create an access
 * object bound to the caller's login string, set PopulateFieldLabels to false, then make a single
 * call. GlobalAccessIsDashboardEnabled differs: it constructs GlobalAccess directly and takes no
 * login string. Values go back through ref parameters. Only MxException is turned into a false
 * return with an ErrorMessage; any other exception leaves the method.
 */
using System;
using System.Web; 
using System.Web.Services;
using Valraria.Data; 
 
/// <summary>
/// The single purpose of this web service is to deliver data from an MX DAL.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Copy UDFs from one address book entry to another. Typical use: Copy UDFs from company to company.
    /// </summary>
    /// <param name="sLoginString">Login string returned by MxLoginService.Login.</param>
    /// <param name="sourceKey">Key of the source address book entry. Example: Abentry_d5929a5e195dd711be7c000bcdef65b0</param>
    /// <param name="targetKey">Key of the target address book entry. Typical type: Abentry_9d0b2c5e195dd711be7c000bcdef65b0</param>
    /// <param name="type">Type of entity (alias), including H, P, R, S, J, O. Example: H</param>
    /// <param name="evenEmpty">Parameter determining the behavior of the copy when a source udf is empty.</param>
    /// <param name="deleteSource">if <c>true</c> [delete source].</param>
    [WebMethod]
    public bool AbEntryAccessCopyUdfs(
        string sLoginString, string sourceKey, string targetKey, string type, bool evenEmpty, bool deleteSource, out ErrorMessage errMsg)
    {
        // bRetVal starts true and changes only in the catch block, so callers should read errMsg
        // only when the method returns false.
        bool bRetVal = true;
        // errMsg is an out parameter and must be assigned on every path; null here is the success
        // signal that goes back to the client.
        errMsg = null;
        try
        {
            // The master object supplies the access object, and the login string binds that access
            // object to the caller's session, so the copy runs under that login.
            AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
            AbEntryAccess abEntryAccess = addressBookMaster.CreateAbEntryAccess(sLoginString);
            // Label population is switched off before the call, as in the other login-based
            // methods here, so the access object is not asked to fill label text for the
            // operation.
            abEntryAccess.PopulateFieldLabels = false;
            // sourceKey, targetKey, type, evenEmpty and deleteSource are passed through unchanged,
            // so what happens on an empty source value or with deletion is decided entirely by
            // CopyUdfs. Nothing is checked here, and a null or unknown key reaches CopyUdfs as
            // given.
            abEntryAccess.CopyUdfs(sourceKey, targetKey, type, evenEmpty, deleteSource);
            return bRetVal;
        }
        catch (MxException ex)
        {
            // Only MxException is caught. Any other exception type escapes the method, and the
            // ASP.NET web service runtime then reports it to the client as a SOAP fault instead of
            // a false return.
            bRetVal = false;
            errMsg = new ErrorMessage();
            // ErrorDetail goes to Detail and ErrorMessage goes to Message. The same mapping is
            // repeated in every method, so a change to the ErrorMessage shape must be made in all
            // five.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
            return bRetVal;
        }
        
    }
    
    
    /// <summary>
    /// Track which database on which the user is logged in. Used in WnWeb.The databases to be used in the web application and the database to be tracked all reside in this SQL server.
    /// </summary>
    /// <param name="sLoginString">Login string returned by MxLoginService.Login.</param>
    /// <param name="ReturnValue">Database name on which the user is logged in.</param>
    [WebMethod]
    public bool ColumnSetupAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Same success-flag pattern as the copy method: true unless an MxException is caught.
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
            // The column setup access object is created for this login, so the server name
            // returned belongs to that session.
            ColumnSetupAccess columnSetupAccess = addressBookMaster.CreateColumnSetupAccess(sLoginString);
            columnSetupAccess.PopulateFieldLabels = false;
            // ReturnValue is ref and is assigned only after GetLoggedInDbServer succeeds. On
            // failure it keeps whatever value the caller sent in.
            ReturnValue = columnSetupAccess.GetLoggedInDbServer();
            return bRetVal;
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
            return bRetVal;
        }
    }
    
    /// <summary>
    /// Test whether dashboard is enabled for the specified Address Book
    /// </summary>
    /// <param name="AddressBookName">AddressBookName</param>
    /// <param name="ReturnValue">Whether or not dashboard is enabled</param>
    [WebMethod]
    public bool GlobalAccessIsDashboardEnabled(string AddressBookName, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        // This method returns a flag through ReturnValue as well as the success flag, so false in
        // ReturnValue with a true return means the check ran and dashboard is not enabled.
        bool bRetVal = true;
        errMsg = null;
        try
        {
            // The null assignment is overwritten on the next line. GlobalAccess is built without
            // any login string or master object, so this call needs no session.
            GlobalAccess globalAccess = null;
            globalAccess = new GlobalAccess();
            // AddressBookName is passed as given. If IsDashboardEnabled throws an MxException,
            // ReturnValue keeps the caller's value.
            ReturnValue = globalAccess.IsDashboardEnabled(AddressBookName);
            return bRetVal;
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
            return bRetVal;
        }
    }
    
    /// <summary>
    /// Return a list of existing news items which correspond to the search criteria.
    /// </summary>
    /// <param name="sLoginString">Login string returned by MxLoginService.Login.</param>
    /// <param name="sSearchString">Search criteria for news items. The search criteria string can include values found in any news item text field, as well as values in the created or released dates, in delimited format.</param>
    /// <param name="iMaxRecords">Maximum number of news items to be returned.</param>
    [WebMethod]
    public bool NewsItemAccessReadList(string sLoginString, string sSearchString, int iMaxRecords, ref NewsItem[] ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
            // The news item access object is bound to the caller's login, so ReadList sees only
            // what that session can read.
            NewsItemAccess newsItemAccess = addressBookMaster.CreateNewsItemAccess(sLoginString);
            newsItemAccess.PopulateFieldLabels = false;
            // sSearchString and iMaxRecords are passed unchanged. How an empty search string or a
            // zero or negative limit is treated is decided by ReadList.
            NewsItemList oR = newsItemAccess.ReadList(sSearchString, iMaxRecords);
            // ReturnValue is replaced here, before any item is copied. An empty list yields a
            // zero-length array, not null, and the loop body does not run. If an MxException is
            // raised during the copy, ReturnValue already holds this array with only the earlier
            // items filled.
            ReturnValue = new NewsItem[oR.Count];
            for (int incRetVal = 0; (incRetVal < oR.Count); incRetVal += 1)
            {
                // The assignments below write into Headline, UserContext and the other members of
                // this new item, so they depend on those members being non-null after
                // construction. A NullReferenceException here would not be caught by the
                // MxException handler.
                ReturnValue[incRetVal] = new NewsItem();
                // Headline is copied as a text field: user or group key flags, minimum and maximum
                // character counts, value, key, option list settings, mandatory, resource id,
                // modifiable, label, field name and tag.
                ReturnValue[incRetVal].Headline.MustBeUserOrGroupKey = oR[incRetVal].Headline.MustBeUserOrGroupKey;
                ReturnValue[incRetVal].Headline.MustBeUserKey = oR[incRetVal].Headline.MustBeUserKey;
                ReturnValue[incRetVal].Headline.MaximumCharacters = oR[incRetVal].Headline.MaximumCharacters;
                ReturnValue[incRetVal].Headline.MinimumCharacters = oR[incRetVal].Headline.MinimumCharacters;
                ReturnValue[incRetVal].Headline.Value = oR[incRetVal].Headline.Value;
                ReturnValue[incRetVal].Headline.Key = oR[incRetVal].Headline.Key;
                ReturnValue[incRetVal].Headline.OptionListDefined = oR[incRetVal].Headline.OptionListDefined;
                ReturnValue[incRetVal].Headline.OptionListExclusive = oR[incRetVal].Headline.OptionListExclusive;
                ReturnValue[incRetVal].Headline.Mandatory = oR[incRetVal].Headline.Mandatory;
                ReturnValue[incRetVal].Headline.OptionListId = oR[incRetVal].Headline.OptionListId;
                ReturnValue[incRetVal].Headline.ResourceId = oR[incRetVal].Headline.ResourceId;
                ReturnValue[incRetVal].Headline.Modifiable = oR[incRetVal].Headline.Modifiable;
                ReturnValue[incRetVal].Headline.FieldLabel = oR[incRetVal].Headline.FieldLabel;
                ReturnValue[incRetVal].Headline.FieldName = oR[incRetVal].Headline.FieldName;
                ReturnValue[incRetVal].Headline.Tag = oR[incRetVal].Headline.Tag;
                // UserContext is copied with the same fifteen text-field properties as Headline,
                // in the same order.
                ReturnValue[incRetVal].UserContext.MustBeUserOrGroupKey = oR[incRetVal].UserContext.MustBeUserOrGroupKey;
                ReturnValue[incRetVal].UserContext.MustBeUserKey = oR[incRetVal].UserContext.MustBeUserKey;
                ReturnValue[incRetVal].UserContext.MaximumCharacters = oR[incRetVal].UserContext.MaximumCharacters;
                ReturnValue[incRetVal].UserContext.MinimumCharacters = oR[incRetVal].UserContext.MinimumCharacters;
                ReturnValue[incRetVal].UserContext.Value = oR[incRetVal].UserContext.Value;
                ReturnValue[incRetVal].UserContext.Key = oR[incRetVal].UserContext.Key;
                ReturnValue[incRetVal].UserContext.OptionListDefined = oR[incRetVal].UserContext.OptionListDefined;
                ReturnValue[incRetVal].UserContext.OptionListExclusive = oR[incRetVal].UserContext.OptionListExclusive;
                ReturnValue[incRetVal].UserContext.Mandatory = oR[incRetVal].UserContext.Mandatory;
                ReturnValue[incRetVal].UserContext.OptionListId = oR[incRetVal].UserContext.OptionListId;
                ReturnValue[incRetVal].UserContext.ResourceId = oR[incRetVal].UserContext.ResourceId;
                ReturnValue[incRetVal].UserContext.Modifiable = oR[incRetVal].UserContext.Modifiable;
                ReturnValue[incRetVal].UserContext.FieldLabel = oR[incRetVal].UserContext.FieldLabel;
                ReturnValue[incRetVal].UserContext.FieldName = oR[incRetVal].UserContext.FieldName;
                ReturnValue[incRetVal].UserContext.Tag = oR[incRetVal].UserContext.Tag;
                // LinkType is copied as a numeric field. It has MinimumValue and MaximumValue in
                // place of the character bounds and has no user-key flags, so it takes thirteen
                // properties.
                ReturnValue[incRetVal].LinkType.Value = oR[incRetVal].LinkType.Value;
                ReturnValue[incRetVal].LinkType.MaximumValue = oR[incRetVal].LinkType.MaximumValue;
                ReturnValue[incRetVal].LinkType.MinimumValue = oR[incRetVal].LinkType.MinimumValue;
                ReturnValue[incRetVal].LinkType.Key = oR[incRetVal].LinkType.Key;
                ReturnValue[incRetVal].LinkType.OptionListDefined = oR[incRetVal].LinkType.OptionListDefined;
                ReturnValue[incRetVal].LinkType.OptionListExclusive = oR[incRetVal].LinkType.OptionListExclusive;
                ReturnValue[incRetVal].LinkType.Mandatory = oR[incRetVal].LinkType.Mandatory;
                ReturnValue[incRetVal].LinkType.OptionListId = oR[incRetVal].LinkType.OptionListId;
                ReturnValue[incRetVal].LinkType.ResourceId = oR[incRetVal].LinkType.ResourceId;
                ReturnValue[incRetVal].LinkType.Modifiable = oR[incRetVal].LinkType.Modifiable;
                ReturnValue[incRetVal].LinkType.FieldLabel = oR[incRetVal].LinkType.FieldLabel;
                ReturnValue[incRetVal].LinkType.FieldName = oR[incRetVal].LinkType.FieldName;
                ReturnValue[incRetVal].LinkType.Tag = oR[incRetVal].LinkType.Tag;
                // Importance uses the same numeric-field set as LinkType.
                ReturnValue[incRetVal].Importance.Value = oR[incRetVal].Importance.Value;
                ReturnValue[incRetVal].Importance.MaximumValue = oR[incRetVal].Importance.MaximumValue;
                ReturnValue[incRetVal].Importance.MinimumValue = oR[incRetVal].Importance.MinimumValue;
                ReturnValue[incRetVal].Importance.Key = oR[incRetVal].Importance.Key;
                ReturnValue[incRetVal].Importance.OptionListDefined = oR[incRetVal].Importance.OptionListDefined;
                ReturnValue[incRetVal].Importance.OptionListExclusive = oR[incRetVal].Importance.OptionListExclusive;
                ReturnValue[incRetVal].Importance.Mandatory = oR[incRetVal].Importance.Mandatory;
                ReturnValue[incRetVal].Importance.OptionListId = oR[incRetVal].Importance.OptionListId;
                ReturnValue[incRetVal].Importance.ResourceId = oR[incRetVal].Importance.ResourceId;
                ReturnValue[incRetVal].Importance.Modifiable = oR[incRetVal].Importance.Modifiable;
                ReturnValue[incRetVal].Importance.FieldLabel = oR[incRetVal].Importance.FieldLabel;
                ReturnValue[incRetVal].Importance.FieldName = oR[incRetVal].Importance.FieldName;
                ReturnValue[incRetVal].Importance.Tag = oR[incRetVal].Importance.Tag;
                // ReleaseDate is copied as a date field: NullPossible, separate time and date
                // values, and the combined Value, then the shared option list and label
                // properties.
                ReturnValue[incRetVal].ReleaseDate.NullPossible = oR[incRetVal].ReleaseDate.NullPossible;
                ReturnValue[incRetVal].ReleaseDate.TimeValue = oR[incRetVal].ReleaseDate.TimeValue;
                ReturnValue[incRetVal].ReleaseDate.DateValue = oR[incRetVal].ReleaseDate.DateValue;
                ReturnValue[incRetVal].ReleaseDate.Value = oR[incRetVal].ReleaseDate.Value;
                // The pattern is not copied from the source item. It is read from the static
                // Valraria.Data.MxDateTime.MxDateTimePattern, so every item in the response
                // carries the same pattern string.
                ReturnValue[incRetVal].ReleaseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[incRetVal].ReleaseDate.Key = oR[incRetVal].ReleaseDate.Key;
                ReturnValue[incRetVal].ReleaseDate.OptionListDefined = oR[incRetVal].ReleaseDate.OptionListDefined;
                ReturnValue[incRetVal].ReleaseDate.OptionListExclusive = oR[incRetVal].ReleaseDate.OptionListExclusive;
                ReturnValue[incRetVal].ReleaseDate.Mandatory = oR[incRetVal].ReleaseDate.Mandatory;
                ReturnValue[incRetVal].ReleaseDate.OptionListId = oR[incRetVal].ReleaseDate.OptionListId;
                ReturnValue[incRetVal].ReleaseDate.ResourceId = oR[incRetVal].ReleaseDate.ResourceId;
                ReturnValue[incRetVal].ReleaseDate.Modifiable = oR[incRetVal].ReleaseDate.Modifiable;
                ReturnValue[incRetVal].ReleaseDate.FieldLabel = oR[incRetVal].ReleaseDate.FieldLabel;
                ReturnValue[incRetVal].ReleaseDate.FieldName = oR[incRetVal].ReleaseDate.FieldName;
                ReturnValue[incRetVal].ReleaseDate.Tag = oR[incRetVal].ReleaseDate.Tag;
                // KeyWords, Abstract and StoryText each repeat the Headline text-field set of
                // fifteen properties.
                ReturnValue[incRetVal].KeyWords.MustBeUserOrGroupKey = oR[incRetVal].KeyWords.MustBeUserOrGroupKey;
                ReturnValue[incRetVal].KeyWords.MustBeUserKey = oR[incRetVal].KeyWords.MustBeUserKey;
                ReturnValue[incRetVal].KeyWords.MaximumCharacters = oR[incRetVal].KeyWords.MaximumCharacters;
                ReturnValue[incRetVal].KeyWords.MinimumCharacters = oR[incRetVal].KeyWords.MinimumCharacters;
                ReturnValue[incRetVal].KeyWords.Value = oR[incRetVal].KeyWords.Value;
                ReturnValue[incRetVal].KeyWords.Key = oR[incRetVal].KeyWords.Key;
                ReturnValue[incRetVal].KeyWords.OptionListDefined = oR[incRetVal].KeyWords.OptionListDefined;
                ReturnValue[incRetVal].KeyWords.OptionListExclusive = oR[incRetVal].KeyWords.OptionListExclusive;
                ReturnValue[incRetVal].KeyWords.Mandatory = oR[incRetVal].KeyWords.Mandatory;
                ReturnValue[incRetVal].KeyWords.OptionListId = oR[incRetVal].KeyWords.OptionListId;
                ReturnValue[incRetVal].KeyWords.ResourceId = oR[incRetVal].KeyWords.ResourceId;
                ReturnValue[incRetVal].KeyWords.Modifiable = oR[incRetVal].KeyWords.Modifiable;
                ReturnValue[incRetVal].KeyWords.FieldLabel = oR[incRetVal].KeyWords.FieldLabel;
                ReturnValue[incRetVal].KeyWords.FieldName = oR[incRetVal].KeyWords.FieldName;
                ReturnValue[incRetVal].KeyWords.Tag = oR[incRetVal].KeyWords.Tag;
                ReturnValue[incRetVal].Abstract.MustBeUserOrGroupKey = oR[incRetVal].Abstract.MustBeUserOrGroupKey;
                ReturnValue[incRetVal].Abstract.MustBeUserKey = oR[incRetVal].Abstract.MustBeUserKey;
                ReturnValue[incRetVal].Abstract.MaximumCharacters = oR[incRetVal].Abstract.MaximumCharacters;
                ReturnValue[incRetVal].Abstract.MinimumCharacters = oR[incRetVal].Abstract.MinimumCharacters;
                ReturnValue[incRetVal].Abstract.Value = oR[incRetVal].Abstract.Value;
                ReturnValue[incRetVal].Abstract.Key = oR[incRetVal].Abstract.Key;
                ReturnValue[incRetVal].Abstract.OptionListDefined = oR[incRetVal].Abstract.OptionListDefined;
                ReturnValue[incRetVal].Abstract.OptionListExclusive = oR[incRetVal].Abstract.OptionListExclusive;
                ReturnValue[incRetVal].Abstract.Mandatory = oR[incRetVal].Abstract.Mandatory;
                ReturnValue[incRetVal].Abstract.OptionListId = oR[incRetVal].Abstract.OptionListId;
                ReturnValue[incRetVal].Abstract.ResourceId = oR[incRetVal].Abstract.ResourceId;
                ReturnValue[incRetVal].Abstract.Modifiable = oR[incRetVal].Abstract.Modifiable;
                ReturnValue[incRetVal].Abstract.FieldLabel = oR[incRetVal].Abstract.FieldLabel;
                ReturnValue[incRetVal].Abstract.FieldName = oR[incRetVal].Abstract.FieldName;
                ReturnValue[incRetVal].Abstract.Tag = oR[incRetVal].Abstract.Tag;
                ReturnValue[incRetVal].StoryText.MustBeUserOrGroupKey = oR[incRetVal].StoryText.MustBeUserOrGroupKey;
                ReturnValue[incRetVal].StoryText.MustBeUserKey = oR[incRetVal].StoryText.MustBeUserKey;
                ReturnValue[incRetVal].StoryText.MaximumCharacters = oR[incRetVal].StoryText.MaximumCharacters;
                ReturnValue[incRetVal].StoryText.MinimumCharacters = oR[incRetVal].StoryText.MinimumCharacters;
                ReturnValue[incRetVal].StoryText.Value = oR[incRetVal].StoryText.Value;
                ReturnValue[incRetVal].StoryText.Key = oR[incRetVal].StoryText.Key;
                ReturnValue[incRetVal].StoryText.OptionListDefined = oR[incRetVal].StoryText.OptionListDefined;
                ReturnValue[incRetVal].StoryText.OptionListExclusive = oR[incRetVal].StoryText.OptionListExclusive;
                ReturnValue[incRetVal].StoryText.Mandatory = oR[incRetVal].StoryText.Mandatory;
                ReturnValue[incRetVal].StoryText.OptionListId = oR[incRetVal].StoryText.OptionListId;
                ReturnValue[incRetVal].StoryText.ResourceId = oR[incRetVal].StoryText.ResourceId;
                ReturnValue[incRetVal].StoryText.Modifiable = oR[incRetVal].StoryText.Modifiable;
                ReturnValue[incRetVal].StoryText.FieldLabel = oR[incRetVal].StoryText.FieldLabel;
                ReturnValue[incRetVal].StoryText.FieldName = oR[incRetVal].StoryText.FieldName;
                ReturnValue[incRetVal].StoryText.Tag = oR[incRetVal].StoryText.Tag;
                // The item's own key is copied last. Any property later added to NewsItem has to
                // be added to this block too, or it will be sent with its default value.
                ReturnValue[incRetVal].Key = oR[incRetVal].Key;
            }
            // Reached only after every element has been copied. A list of 3 items gives a
            // 3-element array with indexes 0 to 2 filled.
            return bRetVal;
        }
        catch (MxException ex)
        {
            // For a failure inside ReadList, ReturnValue still holds the caller's value. For a
            // failure during copying, it holds the partly filled array.
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
            return bRetVal;
        }
    }
    
    /// <summary>
    /// Used in WnWeb: Gets the key of the sales rep assigned to the current logged in user.
    /// </summary>
    /// <param name="sLoginString">Login string returned by MxLoginService.Login.</param>
    [WebMethod]
    public bool NoteAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            // Same login-bound setup as the other access methods: master first, then the access
            // object for this login string.
            AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
            NoteAccess noteAccess = addressBookMaster.CreateNoteAccess(sLoginString);
            noteAccess.PopulateFieldLabels = false;
            // ReturnValue receives whatever key GetLoggedInUserKey returns for this session. It is
            // assigned only when that call succeeds.
            ReturnValue = noteAccess.GetLoggedInUserKey();
            return bRetVal;
        }
        catch (MxException ex)
        {
            // On MxException the method reports failure, and ReturnValue is left as the caller
            // passed it.
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
            return bRetVal;
        }
    }
}
