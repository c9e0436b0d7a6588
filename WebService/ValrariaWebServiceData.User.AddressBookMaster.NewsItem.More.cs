/*
 * Exposes address-book operations as SOAP web methods on a partial web service class, each one a
 * thin wrapper over the Valraria.Data layer. Every method but one follows the same path: fetch the
 * AddressBookMaster with GetAddressBookMaster, create an access object for the caller's login
 * string, switch off field-label population, make one call, and pass the result back through a ref
 * parameter. The bool return reports only whether the call completed without an MxException; such
 * an exception is turned into an ErrorMessage out parameter, while other exception types are not
 * caught here. The news-item method also copies the client's item into a data-layer item field by
 * field, then copies the full field state back.
 */
using System;
using System.Xml.Serialization;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Reads the setting for the user identified by userKey through a UserAccess bound to the login
    /// string. If the read throws an MxException, the assignment is skipped and ReturnValue keeps
    /// the value the caller sent in.
    /// </summary>
    [WebMethod]
    public bool UserAccessReadAlwaysUseDST(String sLoginString, String userKey, ref bool ReturnValue, out ErrorMessage errMsg)
     {

        // bRes is cleared only in the catch block, so a false return means an MxException
        // occurred, not that the setting read as false.
        bool bRes = true;
        // errMsg is an out parameter and must be set on every path; null here marks a call that
        // raised no MxException.
        errMsg = null;
        try
        {

            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            UserAccess userAccess = addressBookMaster.CreateUserAccess(sLoginString);
            // The flag is set before the access object is used, the same order every method in
            // this class follows.
            userAccess.PopulateFieldLabels = false;

            ReturnValue = userAccess.ReadAlwaysUseDST(userKey);
        }
        catch (MxException mxException)
        {

            // The MxException's ErrorDetail and ErrorMessage are copied into a new ErrorMessage,
            // so the client sees both fields.
            bRes = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;

        }
        return bRes;
     }

    /// <summary>
    /// The only method here that makes no per-login access object: it calls a static member of
    /// AddressBookMaster with the database name and server. isAdmin goes into that call by ref and
    /// is sent back with whatever value the call leaves in it.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterValidateCredentialAuth(String dbName, String dbServer, ref bool isAdmin, ref bool ReturnValue, out ErrorMessage errMsg)
     {

        bool bRes = true;
        errMsg = null;
        try
        {

            // The validation result and the method's return are separate: a call that returns
            // false without throwing gives a true return with ReturnValue false. A call that
            // throws gives a false return and leaves ReturnValue as the caller sent it.
            ReturnValue = AddressBookMaster.ValidateCredentialAuth(dbName, dbServer, ref isAdmin);
        }
        catch (MxException mxException)
        {

            bRes = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;

        }
        return bRes;
     }

    /// <summary>
    /// Sends email alerts for a news item. The client's item is first copied into a fresh
    /// data-layer NewsItem, the send runs on that copy, and then every field property of the copy
    /// is written back into pNewsItem, which is why the item is passed by ref.
    /// </summary>
    [WebMethod]
    public bool NewsItemAccessSendEmailAlerts(String sLoginString, 
        ref NewsItem pNewsItem,
        String sFrom, 
        String sSubjectPrefix, 
        String sBodyPrefix, 
        String sBodySuffix, 
        String sCategory, 
        int iInterestsTypeId, 
        out ErrorMessage errMsg)
     {

        bool bRes = true;
        errMsg = null;
        try
        {
            
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            NewsItemAccess newsItemAccess = addressBookMaster.CreateNewsItemAccess(sLoginString);
            newsItemAccess.PopulateFieldLabels = false;
            // The item is built new, not loaded. Its fields start with the constructor's defaults,
            // and only the values copied below change them.
            Valraria.Data.NewsItem newsItem = new Valraria.Data.NewsItem();
            // A null or empty key skips ResetKey, so the item keeps the key it was constructed
            // with. For example, a client item with Key "" yields a server item whose key comes
            // from the constructor.
            if (pNewsItem.Key != null && pNewsItem.Key.Length > 0)
                newsItem.ResetKey(pNewsItem.Key);
            // A field's value is copied only when the new item reports it Modifiable. For a
            // non-modifiable field the client's Value and Tag are ignored, and the write-back
            // later overwrites them with the server's.
            if (newsItem.Headline.Modifiable)
            {
                // A null string Value is not copied, so the field keeps its default. Tag is copied
                // even when null.
                if (pNewsItem.Headline.Value != null)
                    newsItem.Headline.Value = pNewsItem.Headline.Value;
                newsItem.Headline.Tag = pNewsItem.Headline.Tag;
            }
            if (newsItem.UserContext.Modifiable)
            {
                if (pNewsItem.UserContext.Value != null)
                    newsItem.UserContext.Value = pNewsItem.UserContext.Value;
                newsItem.UserContext.Tag = pNewsItem.UserContext.Tag;
            }
            if (newsItem.LinkType.Modifiable)
            {
                // LinkType's Value is copied with no null test, unlike the string fields above.
                newsItem.LinkType.Value = pNewsItem.LinkType.Value;
                newsItem.LinkType.Tag = pNewsItem.LinkType.Tag;
            }
            if (newsItem.Importance.Modifiable)
            {
                // Importance is handled like LinkType: Value and Tag are copied unconditionally
                // once the field is Modifiable.
                newsItem.Importance.Value = pNewsItem.Importance.Value;
                newsItem.Importance.Tag = pNewsItem.Importance.Tag;
            }
            if (newsItem.ReleaseDate.Modifiable)
            {
                // The three date parts are applied in the order TimeValue, DateValue, Value, and
                // each one is skipped when the client sent null. A client that supplies only
                // DateValue therefore changes only that part.
                if (pNewsItem.ReleaseDate.TimeValue != null)
                    newsItem.ReleaseDate.TimeValue = pNewsItem.ReleaseDate.TimeValue;
                if (pNewsItem.ReleaseDate.DateValue != null)
                    newsItem.ReleaseDate.DateValue = pNewsItem.ReleaseDate.DateValue;
                if (pNewsItem.ReleaseDate.Value != null)
                    newsItem.ReleaseDate.Value = pNewsItem.ReleaseDate.Value;
                newsItem.ReleaseDate.Tag = pNewsItem.ReleaseDate.Tag;
            }
            // KeyWords, Abstract and StoryText follow the same string-field rule as Headline: copy
            // Value when non-null, always copy Tag.
            if (newsItem.KeyWords.Modifiable)
            {
                if (pNewsItem.KeyWords.Value != null)
                    newsItem.KeyWords.Value = pNewsItem.KeyWords.Value;
                newsItem.KeyWords.Tag = pNewsItem.KeyWords.Tag;
            }
            if (newsItem.Abstract.Modifiable)
            {
                if (pNewsItem.Abstract.Value != null)
                    newsItem.Abstract.Value = pNewsItem.Abstract.Value;
                newsItem.Abstract.Tag = pNewsItem.Abstract.Tag;
            }
            if (newsItem.StoryText.Modifiable)
            {
                if (pNewsItem.StoryText.Value != null)
                    newsItem.StoryText.Value = pNewsItem.StoryText.Value;
                newsItem.StoryText.Tag = pNewsItem.StoryText.Tag;
            }

            // Runs only after all copying is done, so the send sees the merged item. If it throws
            // an MxException, none of the write-back below runs and pNewsItem goes back exactly as
            // the client sent it.
            newsItemAccess.SendEmailAlerts(newsItem, sFrom, sSubjectPrefix, sBodyPrefix, sBodySuffix, sCategory, iInterestsTypeId);

            // The write-back covers metadata as well as values: modifiability, key constraints,
            // length limits, option-list settings, mandatory flag, resource id, label, name and
            // tag. The client gets the server's view of each field, including any value changed
            // during the send.
            pNewsItem.Headline.Modifiable = newsItem.Headline.Modifiable;
            pNewsItem.Headline.MustBeUserOrGroupKey = newsItem.Headline.MustBeUserOrGroupKey;
            pNewsItem.Headline.MustBeUserKey = newsItem.Headline.MustBeUserKey;
            pNewsItem.Headline.MaximumCharacters = newsItem.Headline.MaximumCharacters;
            pNewsItem.Headline.MinimumCharacters = newsItem.Headline.MinimumCharacters;
            pNewsItem.Headline.Value = newsItem.Headline.Value;
            pNewsItem.Headline.Key = newsItem.Headline.Key;
            pNewsItem.Headline.OptionListDefined = newsItem.Headline.OptionListDefined;
            pNewsItem.Headline.OptionListExclusive = newsItem.Headline.OptionListExclusive;
            pNewsItem.Headline.Mandatory = newsItem.Headline.Mandatory;
            pNewsItem.Headline.OptionListId = newsItem.Headline.OptionListId;
            pNewsItem.Headline.ResourceId = newsItem.Headline.ResourceId;
            pNewsItem.Headline.FieldLabel = newsItem.Headline.FieldLabel;
            pNewsItem.Headline.FieldName = newsItem.Headline.FieldName;
            pNewsItem.Headline.Tag = newsItem.Headline.Tag;

            pNewsItem.UserContext.Modifiable = newsItem.UserContext.Modifiable;
            pNewsItem.UserContext.MustBeUserOrGroupKey = newsItem.UserContext.MustBeUserOrGroupKey;
            pNewsItem.UserContext.MustBeUserKey = newsItem.UserContext.MustBeUserKey;
            pNewsItem.UserContext.MaximumCharacters = newsItem.UserContext.MaximumCharacters;
            pNewsItem.UserContext.MinimumCharacters = newsItem.UserContext.MinimumCharacters;
            pNewsItem.UserContext.Value = newsItem.UserContext.Value;
            pNewsItem.UserContext.Key = newsItem.UserContext.Key;
            pNewsItem.UserContext.OptionListDefined = newsItem.UserContext.OptionListDefined;
            pNewsItem.UserContext.OptionListExclusive = newsItem.UserContext.OptionListExclusive;
            pNewsItem.UserContext.Mandatory = newsItem.UserContext.Mandatory;
            pNewsItem.UserContext.OptionListId = newsItem.UserContext.OptionListId;
            pNewsItem.UserContext.ResourceId = newsItem.UserContext.ResourceId;
            pNewsItem.UserContext.FieldLabel = newsItem.UserContext.FieldLabel;
            pNewsItem.UserContext.FieldName = newsItem.UserContext.FieldName;
            pNewsItem.UserContext.Tag = newsItem.UserContext.Tag;

            // Numeric-style fields carry MinimumValue and MaximumValue in place of character
            // limits and have no user or group key flags, so LinkType and Importance copy a
            // different set of properties.
            pNewsItem.LinkType.Modifiable = newsItem.LinkType.Modifiable;
            pNewsItem.LinkType.Value = newsItem.LinkType.Value;
            pNewsItem.LinkType.MaximumValue = newsItem.LinkType.MaximumValue;
            pNewsItem.LinkType.MinimumValue = newsItem.LinkType.MinimumValue;
            pNewsItem.LinkType.Key = newsItem.LinkType.Key;
            pNewsItem.LinkType.OptionListDefined = newsItem.LinkType.OptionListDefined;
            pNewsItem.LinkType.OptionListExclusive = newsItem.LinkType.OptionListExclusive;
            pNewsItem.LinkType.Mandatory = newsItem.LinkType.Mandatory;
            pNewsItem.LinkType.OptionListId = newsItem.LinkType.OptionListId;
            pNewsItem.LinkType.ResourceId = newsItem.LinkType.ResourceId;
            pNewsItem.LinkType.FieldLabel = newsItem.LinkType.FieldLabel;
            pNewsItem.LinkType.FieldName = newsItem.LinkType.FieldName;
            pNewsItem.LinkType.Tag = newsItem.LinkType.Tag;

            // Importance copies the same property set as LinkType.
            pNewsItem.Importance.Modifiable = newsItem.Importance.Modifiable;
            pNewsItem.Importance.Value = newsItem.Importance.Value;
            pNewsItem.Importance.MaximumValue = newsItem.Importance.MaximumValue;
            pNewsItem.Importance.MinimumValue = newsItem.Importance.MinimumValue;
            pNewsItem.Importance.Key = newsItem.Importance.Key;
            pNewsItem.Importance.OptionListDefined = newsItem.Importance.OptionListDefined;
            pNewsItem.Importance.OptionListExclusive = newsItem.Importance.OptionListExclusive;
            pNewsItem.Importance.Mandatory = newsItem.Importance.Mandatory;
            pNewsItem.Importance.OptionListId = newsItem.Importance.OptionListId;
            pNewsItem.Importance.ResourceId = newsItem.Importance.ResourceId;
            pNewsItem.Importance.FieldLabel = newsItem.Importance.FieldLabel;
            pNewsItem.Importance.FieldName = newsItem.Importance.FieldName;
            pNewsItem.Importance.Tag = newsItem.Importance.Tag;

            // The date field adds NullPossible and the separate time and date parts, and has no
            // length or key constraints.
            pNewsItem.ReleaseDate.Modifiable = newsItem.ReleaseDate.Modifiable;
            pNewsItem.ReleaseDate.NullPossible = newsItem.ReleaseDate.NullPossible;
            pNewsItem.ReleaseDate.TimeValue = newsItem.ReleaseDate.TimeValue;
            pNewsItem.ReleaseDate.DateValue = newsItem.ReleaseDate.DateValue;
            pNewsItem.ReleaseDate.Value = newsItem.ReleaseDate.Value;
            // The pattern comes from the static MxDateTime.MxDateTimePattern, not from the item,
            // so every returned date field carries the same pattern.
            pNewsItem.ReleaseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pNewsItem.ReleaseDate.Key = newsItem.ReleaseDate.Key;
            pNewsItem.ReleaseDate.OptionListDefined = newsItem.ReleaseDate.OptionListDefined;
            pNewsItem.ReleaseDate.OptionListExclusive = newsItem.ReleaseDate.OptionListExclusive;
            pNewsItem.ReleaseDate.Mandatory = newsItem.ReleaseDate.Mandatory;
            pNewsItem.ReleaseDate.OptionListId = newsItem.ReleaseDate.OptionListId;
            pNewsItem.ReleaseDate.ResourceId = newsItem.ReleaseDate.ResourceId;
            pNewsItem.ReleaseDate.FieldLabel = newsItem.ReleaseDate.FieldLabel;
            pNewsItem.ReleaseDate.FieldName = newsItem.ReleaseDate.FieldName;
            pNewsItem.ReleaseDate.Tag = newsItem.ReleaseDate.Tag;

            // KeyWords, Abstract and StoryText copy the full string-field set used for Headline.
            pNewsItem.KeyWords.Modifiable = newsItem.KeyWords.Modifiable;
            pNewsItem.KeyWords.MustBeUserOrGroupKey = newsItem.KeyWords.MustBeUserOrGroupKey;
            pNewsItem.KeyWords.MustBeUserKey = newsItem.KeyWords.MustBeUserKey;
            pNewsItem.KeyWords.MaximumCharacters = newsItem.KeyWords.MaximumCharacters;
            pNewsItem.KeyWords.MinimumCharacters = newsItem.KeyWords.MinimumCharacters;
            pNewsItem.KeyWords.Value = newsItem.KeyWords.Value;
            pNewsItem.KeyWords.Key = newsItem.KeyWords.Key;
            pNewsItem.KeyWords.OptionListDefined = newsItem.KeyWords.OptionListDefined;
            pNewsItem.KeyWords.OptionListExclusive = newsItem.KeyWords.OptionListExclusive;
            pNewsItem.KeyWords.Mandatory = newsItem.KeyWords.Mandatory;
            pNewsItem.KeyWords.OptionListId = newsItem.KeyWords.OptionListId;
            pNewsItem.KeyWords.ResourceId = newsItem.KeyWords.ResourceId;
            pNewsItem.KeyWords.FieldLabel = newsItem.KeyWords.FieldLabel;
            pNewsItem.KeyWords.FieldName = newsItem.KeyWords.FieldName;
            pNewsItem.KeyWords.Tag = newsItem.KeyWords.Tag;

            pNewsItem.Abstract.Modifiable = newsItem.Abstract.Modifiable;
            pNewsItem.Abstract.MustBeUserOrGroupKey = newsItem.Abstract.MustBeUserOrGroupKey;
            pNewsItem.Abstract.MustBeUserKey = newsItem.Abstract.MustBeUserKey;
            pNewsItem.Abstract.MaximumCharacters = newsItem.Abstract.MaximumCharacters;
            pNewsItem.Abstract.MinimumCharacters = newsItem.Abstract.MinimumCharacters;
            pNewsItem.Abstract.Value = newsItem.Abstract.Value;
            pNewsItem.Abstract.Key = newsItem.Abstract.Key;
            pNewsItem.Abstract.OptionListDefined = newsItem.Abstract.OptionListDefined;
            pNewsItem.Abstract.OptionListExclusive = newsItem.Abstract.OptionListExclusive;
            pNewsItem.Abstract.Mandatory = newsItem.Abstract.Mandatory;
            pNewsItem.Abstract.OptionListId = newsItem.Abstract.OptionListId;
            pNewsItem.Abstract.ResourceId = newsItem.Abstract.ResourceId;
            pNewsItem.Abstract.FieldLabel = newsItem.Abstract.FieldLabel;
            pNewsItem.Abstract.FieldName = newsItem.Abstract.FieldName;
            pNewsItem.Abstract.Tag = newsItem.Abstract.Tag;

            pNewsItem.StoryText.Modifiable = newsItem.StoryText.Modifiable;
            pNewsItem.StoryText.MustBeUserOrGroupKey = newsItem.StoryText.MustBeUserOrGroupKey;
            pNewsItem.StoryText.MustBeUserKey = newsItem.StoryText.MustBeUserKey;
            pNewsItem.StoryText.MaximumCharacters = newsItem.StoryText.MaximumCharacters;
            pNewsItem.StoryText.MinimumCharacters = newsItem.StoryText.MinimumCharacters;
            pNewsItem.StoryText.Value = newsItem.StoryText.Value;
            pNewsItem.StoryText.Key = newsItem.StoryText.Key;
            pNewsItem.StoryText.OptionListDefined = newsItem.StoryText.OptionListDefined;
            pNewsItem.StoryText.OptionListExclusive = newsItem.StoryText.OptionListExclusive;
            pNewsItem.StoryText.Mandatory = newsItem.StoryText.Mandatory;
            pNewsItem.StoryText.OptionListId = newsItem.StoryText.OptionListId;
            pNewsItem.StoryText.ResourceId = newsItem.StoryText.ResourceId;
            pNewsItem.StoryText.FieldLabel = newsItem.StoryText.FieldLabel;
            pNewsItem.StoryText.FieldName = newsItem.StoryText.FieldName;
            pNewsItem.StoryText.Tag = newsItem.StoryText.Tag;

            // The key is copied last and reflects whatever key the server item holds after the
            // send. When the client sent no key, this is the key the constructed item was given.
            pNewsItem.Key = newsItem.Key;
        }
        catch (MxException mxException)
        {

            bRes = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;

        }
        return bRes;
      }

    /// <summary>
    /// Returns the groups of the logged-in user as a client-side Group array. The login string is
    /// used twice: once to create the AbEntryAccess, and once as the argument to
    /// GetGroupListForLoggedInUser.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessGetGroupListForLoggedInUser(String sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
     {

        bool bRes = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            AbEntryAccess abEntryAccess = addressBookMaster.CreateAbEntryAccess(sLoginString);
            abEntryAccess.PopulateFieldLabels = false;

            // glTmp is the data-layer GroupList. It is indexed and counted below but never
            // returned directly; its contents are copied into new Group objects.
            GroupList glTmp = abEntryAccess.GetGroupListForLoggedInUser(sLoginString);
            // The array length equals glTmp.Count, so an empty list gives a zero-length array
            // rather than null. The previous contents of ReturnValue are discarded once this line
            // runs.
            ReturnValue = new Group[glTmp.Count];
            for (int i = 0; i < glTmp.Count; i++)
            {
                // Each element is created fresh, and its three fields (InternalGroupId, Name, Id)
                // get every property copied one by one: constraints, value, key, option-list
                // settings, modifiability, label, name and tag. The group's own Key is copied at
                // the end.
                ReturnValue[i] = new Group();
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = glTmp[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = glTmp[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = glTmp[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = glTmp[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = glTmp[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = glTmp[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = glTmp[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = glTmp[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = glTmp[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = glTmp[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = glTmp[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = glTmp[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = glTmp[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = glTmp[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = glTmp[i].InternalGroupId.Tag;
                ReturnValue[i].Name.MustBeUserOrGroupKey = glTmp[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = glTmp[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = glTmp[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = glTmp[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = glTmp[i].Name.Value;
                ReturnValue[i].Name.Key = glTmp[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = glTmp[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = glTmp[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = glTmp[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = glTmp[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = glTmp[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = glTmp[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = glTmp[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = glTmp[i].Name.FieldName;
                ReturnValue[i].Name.Tag = glTmp[i].Name.Tag;
                ReturnValue[i].Id.MustBeUserOrGroupKey = glTmp[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = glTmp[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = glTmp[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = glTmp[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = glTmp[i].Id.Value;
                ReturnValue[i].Id.Key = glTmp[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = glTmp[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = glTmp[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = glTmp[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = glTmp[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = glTmp[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = glTmp[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = glTmp[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = glTmp[i].Id.FieldName;
                ReturnValue[i].Id.Tag = glTmp[i].Id.Tag;
                // The group key is copied separately from the per-field keys above, so both levels
                // of key reach the client.
                ReturnValue[i].Key = glTmp[i].Key;
            }
        }
        catch (MxException mxException)
        {

            // If the list call or any copy throws an MxException, ReturnValue may already hold a
            // new array, possibly only partly filled.
            bRes = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;

        }
        return bRes;
     }

    /// <summary>
    /// Looks up the prefix for the given currency key through an EmailAccess created for the login
    /// string. ReturnValue is a ref string and is replaced only when the read completes.
    /// </summary>
    [WebMethod]
    public bool EmailAccessReadCurrencyPrefix(String sLoginString, String sCurrencyKey, ref String ReturnValue, out ErrorMessage errMsg)
     {

        bool bRes = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            EmailAccess emailAccess = addressBookMaster.CreateEmailAccess(sLoginString);
            emailAccess.PopulateFieldLabels = false;

            // The string is returned as the data layer gives it; no null or empty check is made
            // here.
            ReturnValue = emailAccess.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException mxException)
        {

            bRes = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;

        }
        return bRes;
     }

    /// <summary>
    /// Converts a setup-table item key string to an int through OptionAccess. On an MxException,
    /// ReturnValue keeps the integer the caller passed in, so callers should check the bool return
    /// before using it.
    /// </summary>
    [WebMethod]
    public bool OptionAccessUdfSetupTableItemKeyToInt(String sLoginString, String sUdfSetupTableItemKey, ref int ReturnValue, out ErrorMessage errMsg)
    {

        bool bRes = true;
        errMsg = null;
        try
        {

            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            OptionAccess optionAccess = addressBookMaster.CreateOptionAccess(sLoginString);
            optionAccess.PopulateFieldLabels = false;

            // Any key format rules are enforced inside UdfSetupTableItemKeyToInt; this wrapper
            // passes the string through unchanged.
            ReturnValue = optionAccess.UdfSetupTableItemKeyToInt(sUdfSetupTableItemKey);
            
        }
        catch (MxException mxException)
        {

            bRes = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;

        }
        return bRes;
    }

    /// <summary>
    /// Stores the tree-view display flag through a UdfAccess created for the login string. There is
    /// no ReturnValue; the bool return and errMsg are the only results.
    /// </summary>
    [WebMethod]
    public bool UdfAccessSetShowTreeViewSetting(String sLoginString, bool bVal, out ErrorMessage errMsg)
     {

        bool bRes = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            UdfAccess udfAccess = addressBookMaster.CreateUdfAccess(sLoginString);
            udfAccess.PopulateFieldLabels = false;

            // bVal is passed straight through; the stored setting changes only if this call
            // completes.
            udfAccess.SetShowTreeViewSetting(bVal);
        }
        catch (MxException mxException)
        {

            // The same MxException-to-ErrorMessage mapping as the other methods, so a client can
            // handle every method in this class's errors the same way.
            bRes = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;

        }
        return bRes;
     }
}
