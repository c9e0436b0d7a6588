using System;
using System.Xml.Serialization;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Reads the always-use-DST flag for the user given by userKey. The method's own result reports
    /// only whether the call succeeded; the flag comes back through ReturnValue, which keeps its
    /// incoming value when an error occurs.
    /// </summary>
    [WebMethod]
    public bool UserAccessReadAlwaysUseDST(String sLoginString, String userKey, ref bool ReturnValue, out ErrorMessage errMsg)
     {

        bool bRes = true;
        // errMsg stays null on success; it is filled in only when an MxException is caught.
        errMsg = null;
        try
        {

            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            UserAccess userAccess = addressBookMaster.CreateUserAccess(sLoginString);
            // Field labels are switched off because this call returns a single flag and never uses
            // them.
            userAccess.PopulateFieldLabels = false;

            ReturnValue = userAccess.ReadAlwaysUseDST(userKey);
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
    /// Checks credentials for the named database and server. isAdmin is passed by ref straight into
    /// the library call, so it is both an input and an output of this method.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterValidateCredentialAuth(String dbName, String dbServer, ref bool isAdmin, ref bool ReturnValue, out ErrorMessage errMsg)
     {

        bool bRes = true;
        errMsg = null;
        try
        {

            // This is a static call with no login string, so no access object or field-label
            // setting is needed.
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
    /// Builds a fresh news item from the caller's copy, sends e-mail alerts for it, and then writes
    /// the resulting item back into pNewsItem. The false return together with errMsg covers only
    /// MxException failures.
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
            Valraria.Data.NewsItem newsUdf = new Valraria.Data.NewsItem();
            // A null or empty key leaves the new item with whatever key the constructor gives it;
            // only a non-empty caller key is applied through ResetKey.
            if (pNewsItem.Key != null && pNewsItem.Key.Length > 0)
                newsUdf.ResetKey(pNewsItem.Key);
            // Each field is copied in only when the fresh item reports it as modifiable, so caller
            // values for locked fields are dropped silently rather than raising an error.
            if (newsUdf.Headline.Modifiable)
            {
                // A null caller value leaves the item's own value in place, so a caller cannot
                // clear a text field this way; the Tag is copied regardless, including a null one.
                if (pNewsItem.Headline.Value != null)
                    newsUdf.Headline.Value = pNewsItem.Headline.Value;
                newsUdf.Headline.Tag = pNewsItem.Headline.Tag;
            }
            if (newsUdf.UserContext.Modifiable)
            {
                if (pNewsItem.UserContext.Value != null)
                    newsUdf.UserContext.Value = pNewsItem.UserContext.Value;
                newsUdf.UserContext.Tag = pNewsItem.UserContext.Tag;
            }
            if (newsUdf.LinkType.Modifiable)
            {
                // LinkType and Importance are copied without a null check, unlike the text fields,
                // so the caller's value always replaces the default when the field is modifiable.
                newsUdf.LinkType.Value = pNewsItem.LinkType.Value;
                newsUdf.LinkType.Tag = pNewsItem.LinkType.Tag;
            }
            if (newsUdf.Importance.Modifiable)
            {
                newsUdf.Importance.Value = pNewsItem.Importance.Value;
                newsUdf.Importance.Tag = pNewsItem.Importance.Tag;
            }
            if (newsUdf.ReleaseDate.Modifiable)
            {
                // Time, date and combined value are applied in this order, each only when
                // non-null; the combined Value comes last, so when it is supplied it is the final
                // assignment to the field.
                if (pNewsItem.ReleaseDate.TimeValue != null)
                    newsUdf.ReleaseDate.TimeValue = pNewsItem.ReleaseDate.TimeValue;
                if (pNewsItem.ReleaseDate.DateValue != null)
                    newsUdf.ReleaseDate.DateValue = pNewsItem.ReleaseDate.DateValue;
                if (pNewsItem.ReleaseDate.Value != null)
                    newsUdf.ReleaseDate.Value = pNewsItem.ReleaseDate.Value;
                newsUdf.ReleaseDate.Tag = pNewsItem.ReleaseDate.Tag;
            }
            if (newsUdf.KeyWords.Modifiable)
            {
                if (pNewsItem.KeyWords.Value != null)
                    newsUdf.KeyWords.Value = pNewsItem.KeyWords.Value;
                newsUdf.KeyWords.Tag = pNewsItem.KeyWords.Tag;
            }
            if (newsUdf.Abstract.Modifiable)
            {
                if (pNewsItem.Abstract.Value != null)
                    newsUdf.Abstract.Value = pNewsItem.Abstract.Value;
                newsUdf.Abstract.Tag = pNewsItem.Abstract.Tag;
            }
            if (newsUdf.StoryText.Modifiable)
            {
                if (pNewsItem.StoryText.Value != null)
                    newsUdf.StoryText.Value = pNewsItem.StoryText.Value;
                newsUdf.StoryText.Tag = pNewsItem.StoryText.Tag;
            }

            // Alerts are sent from the item built here, not from the caller's object, so only the
            // fields that passed the modifiable checks above reach the send.
            newsItemAccess.SendEmailAlerts(newsUdf, sFrom, sSubjectPrefix, sBodyPrefix, sBodySuffix, sCategory, iInterestsTypeId);

            // After sending, every field of the caller's item is overwritten with the state the
            // item holds now, so the ref parameter returns values and field metadata, not the
            // caller's input. An exception thrown by the send skips this copy-back, and the
            // caller's item then stays exactly as it was passed in.
            pNewsItem.Headline.Modifiable = newsUdf.Headline.Modifiable;
            pNewsItem.Headline.MustBeUserOrGroupKey = newsUdf.Headline.MustBeUserOrGroupKey;
            pNewsItem.Headline.MustBeUserKey = newsUdf.Headline.MustBeUserKey;
            pNewsItem.Headline.MaximumCharacters = newsUdf.Headline.MaximumCharacters;
            pNewsItem.Headline.MinimumCharacters = newsUdf.Headline.MinimumCharacters;
            pNewsItem.Headline.Value = newsUdf.Headline.Value;
            pNewsItem.Headline.Key = newsUdf.Headline.Key;
            pNewsItem.Headline.OptionListDefined = newsUdf.Headline.OptionListDefined;
            pNewsItem.Headline.OptionListExclusive = newsUdf.Headline.OptionListExclusive;
            pNewsItem.Headline.Mandatory = newsUdf.Headline.Mandatory;
            pNewsItem.Headline.OptionListId = newsUdf.Headline.OptionListId;
            pNewsItem.Headline.ResourceId = newsUdf.Headline.ResourceId;
            pNewsItem.Headline.FieldLabel = newsUdf.Headline.FieldLabel;
            pNewsItem.Headline.FieldName = newsUdf.Headline.FieldName;
            pNewsItem.Headline.Tag = newsUdf.Headline.Tag;

            pNewsItem.UserContext.Modifiable = newsUdf.UserContext.Modifiable;
            pNewsItem.UserContext.MustBeUserOrGroupKey = newsUdf.UserContext.MustBeUserOrGroupKey;
            pNewsItem.UserContext.MustBeUserKey = newsUdf.UserContext.MustBeUserKey;
            pNewsItem.UserContext.MaximumCharacters = newsUdf.UserContext.MaximumCharacters;
            pNewsItem.UserContext.MinimumCharacters = newsUdf.UserContext.MinimumCharacters;
            pNewsItem.UserContext.Value = newsUdf.UserContext.Value;
            pNewsItem.UserContext.Key = newsUdf.UserContext.Key;
            pNewsItem.UserContext.OptionListDefined = newsUdf.UserContext.OptionListDefined;
            pNewsItem.UserContext.OptionListExclusive = newsUdf.UserContext.OptionListExclusive;
            pNewsItem.UserContext.Mandatory = newsUdf.UserContext.Mandatory;
            pNewsItem.UserContext.OptionListId = newsUdf.UserContext.OptionListId;
            pNewsItem.UserContext.ResourceId = newsUdf.UserContext.ResourceId;
            pNewsItem.UserContext.FieldLabel = newsUdf.UserContext.FieldLabel;
            pNewsItem.UserContext.FieldName = newsUdf.UserContext.FieldName;
            pNewsItem.UserContext.Tag = newsUdf.UserContext.Tag;

            pNewsItem.LinkType.Modifiable = newsUdf.LinkType.Modifiable;
            pNewsItem.LinkType.Value = newsUdf.LinkType.Value;
            pNewsItem.LinkType.MaximumValue = newsUdf.LinkType.MaximumValue;
            pNewsItem.LinkType.MinimumValue = newsUdf.LinkType.MinimumValue;
            pNewsItem.LinkType.Key = newsUdf.LinkType.Key;
            pNewsItem.LinkType.OptionListDefined = newsUdf.LinkType.OptionListDefined;
            pNewsItem.LinkType.OptionListExclusive = newsUdf.LinkType.OptionListExclusive;
            pNewsItem.LinkType.Mandatory = newsUdf.LinkType.Mandatory;
            pNewsItem.LinkType.OptionListId = newsUdf.LinkType.OptionListId;
            pNewsItem.LinkType.ResourceId = newsUdf.LinkType.ResourceId;
            pNewsItem.LinkType.FieldLabel = newsUdf.LinkType.FieldLabel;
            pNewsItem.LinkType.FieldName = newsUdf.LinkType.FieldName;
            pNewsItem.LinkType.Tag = newsUdf.LinkType.Tag;

            pNewsItem.Importance.Modifiable = newsUdf.Importance.Modifiable;
            pNewsItem.Importance.Value = newsUdf.Importance.Value;
            pNewsItem.Importance.MaximumValue = newsUdf.Importance.MaximumValue;
            pNewsItem.Importance.MinimumValue = newsUdf.Importance.MinimumValue;
            pNewsItem.Importance.Key = newsUdf.Importance.Key;
            pNewsItem.Importance.OptionListDefined = newsUdf.Importance.OptionListDefined;
            pNewsItem.Importance.OptionListExclusive = newsUdf.Importance.OptionListExclusive;
            pNewsItem.Importance.Mandatory = newsUdf.Importance.Mandatory;
            pNewsItem.Importance.OptionListId = newsUdf.Importance.OptionListId;
            pNewsItem.Importance.ResourceId = newsUdf.Importance.ResourceId;
            pNewsItem.Importance.FieldLabel = newsUdf.Importance.FieldLabel;
            pNewsItem.Importance.FieldName = newsUdf.Importance.FieldName;
            pNewsItem.Importance.Tag = newsUdf.Importance.Tag;

            pNewsItem.ReleaseDate.Modifiable = newsUdf.ReleaseDate.Modifiable;
            pNewsItem.ReleaseDate.NullPossible = newsUdf.ReleaseDate.NullPossible;
            pNewsItem.ReleaseDate.TimeValue = newsUdf.ReleaseDate.TimeValue;
            pNewsItem.ReleaseDate.DateValue = newsUdf.ReleaseDate.DateValue;
            pNewsItem.ReleaseDate.Value = newsUdf.ReleaseDate.Value;
            // The date pattern comes from the static MxDateTime setting rather than from the
            // item's field, so every returned date field carries the same shared pattern.
            pNewsItem.ReleaseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pNewsItem.ReleaseDate.Key = newsUdf.ReleaseDate.Key;
            pNewsItem.ReleaseDate.OptionListDefined = newsUdf.ReleaseDate.OptionListDefined;
            pNewsItem.ReleaseDate.OptionListExclusive = newsUdf.ReleaseDate.OptionListExclusive;
            pNewsItem.ReleaseDate.Mandatory = newsUdf.ReleaseDate.Mandatory;
            pNewsItem.ReleaseDate.OptionListId = newsUdf.ReleaseDate.OptionListId;
            pNewsItem.ReleaseDate.ResourceId = newsUdf.ReleaseDate.ResourceId;
            pNewsItem.ReleaseDate.FieldLabel = newsUdf.ReleaseDate.FieldLabel;
            pNewsItem.ReleaseDate.FieldName = newsUdf.ReleaseDate.FieldName;
            pNewsItem.ReleaseDate.Tag = newsUdf.ReleaseDate.Tag;

            pNewsItem.KeyWords.Modifiable = newsUdf.KeyWords.Modifiable;
            pNewsItem.KeyWords.MustBeUserOrGroupKey = newsUdf.KeyWords.MustBeUserOrGroupKey;
            pNewsItem.KeyWords.MustBeUserKey = newsUdf.KeyWords.MustBeUserKey;
            pNewsItem.KeyWords.MaximumCharacters = newsUdf.KeyWords.MaximumCharacters;
            pNewsItem.KeyWords.MinimumCharacters = newsUdf.KeyWords.MinimumCharacters;
            pNewsItem.KeyWords.Value = newsUdf.KeyWords.Value;
            pNewsItem.KeyWords.Key = newsUdf.KeyWords.Key;
            pNewsItem.KeyWords.OptionListDefined = newsUdf.KeyWords.OptionListDefined;
            pNewsItem.KeyWords.OptionListExclusive = newsUdf.KeyWords.OptionListExclusive;
            pNewsItem.KeyWords.Mandatory = newsUdf.KeyWords.Mandatory;
            pNewsItem.KeyWords.OptionListId = newsUdf.KeyWords.OptionListId;
            pNewsItem.KeyWords.ResourceId = newsUdf.KeyWords.ResourceId;
            pNewsItem.KeyWords.FieldLabel = newsUdf.KeyWords.FieldLabel;
            pNewsItem.KeyWords.FieldName = newsUdf.KeyWords.FieldName;
            pNewsItem.KeyWords.Tag = newsUdf.KeyWords.Tag;

            pNewsItem.Abstract.Modifiable = newsUdf.Abstract.Modifiable;
            pNewsItem.Abstract.MustBeUserOrGroupKey = newsUdf.Abstract.MustBeUserOrGroupKey;
            pNewsItem.Abstract.MustBeUserKey = newsUdf.Abstract.MustBeUserKey;
            pNewsItem.Abstract.MaximumCharacters = newsUdf.Abstract.MaximumCharacters;
            pNewsItem.Abstract.MinimumCharacters = newsUdf.Abstract.MinimumCharacters;
            pNewsItem.Abstract.Value = newsUdf.Abstract.Value;
            pNewsItem.Abstract.Key = newsUdf.Abstract.Key;
            pNewsItem.Abstract.OptionListDefined = newsUdf.Abstract.OptionListDefined;
            pNewsItem.Abstract.OptionListExclusive = newsUdf.Abstract.OptionListExclusive;
            pNewsItem.Abstract.Mandatory = newsUdf.Abstract.Mandatory;
            pNewsItem.Abstract.OptionListId = newsUdf.Abstract.OptionListId;
            pNewsItem.Abstract.ResourceId = newsUdf.Abstract.ResourceId;
            pNewsItem.Abstract.FieldLabel = newsUdf.Abstract.FieldLabel;
            pNewsItem.Abstract.FieldName = newsUdf.Abstract.FieldName;
            pNewsItem.Abstract.Tag = newsUdf.Abstract.Tag;

            pNewsItem.StoryText.Modifiable = newsUdf.StoryText.Modifiable;
            pNewsItem.StoryText.MustBeUserOrGroupKey = newsUdf.StoryText.MustBeUserOrGroupKey;
            pNewsItem.StoryText.MustBeUserKey = newsUdf.StoryText.MustBeUserKey;
            pNewsItem.StoryText.MaximumCharacters = newsUdf.StoryText.MaximumCharacters;
            pNewsItem.StoryText.MinimumCharacters = newsUdf.StoryText.MinimumCharacters;
            pNewsItem.StoryText.Value = newsUdf.StoryText.Value;
            pNewsItem.StoryText.Key = newsUdf.StoryText.Key;
            pNewsItem.StoryText.OptionListDefined = newsUdf.StoryText.OptionListDefined;
            pNewsItem.StoryText.OptionListExclusive = newsUdf.StoryText.OptionListExclusive;
            pNewsItem.StoryText.Mandatory = newsUdf.StoryText.Mandatory;
            pNewsItem.StoryText.OptionListId = newsUdf.StoryText.OptionListId;
            pNewsItem.StoryText.ResourceId = newsUdf.StoryText.ResourceId;
            pNewsItem.StoryText.FieldLabel = newsUdf.StoryText.FieldLabel;
            pNewsItem.StoryText.FieldName = newsUdf.StoryText.FieldName;
            pNewsItem.StoryText.Tag = newsUdf.StoryText.Tag;

            // The key is copied last, so the caller gets back whatever key the item holds after
            // the send, which may differ from the key passed in.
            pNewsItem.Key = newsUdf.Key;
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
    /// Returns the groups of the logged-in user as a new array sized to the list count, so an empty
    /// list yields an empty array rather than null.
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

            // The same login string both opens the access object and identifies the user whose
            // groups are listed.
            GroupList glTmp = abEntryAccess.GetGroupListForLoggedInUser(sLoginString);
            // ReturnValue is replaced only after the list call succeeds; a failure there leaves
            // the caller's array untouched.
            ReturnValue = new Group[glTmp.Count];
            for (int i = 0; i < glTmp.Count; i++)
            {
                // Each Group is built new and filled field by field, so the returned array shares
                // no objects with the library's list.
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
                ReturnValue[i].Key = glTmp[i].Key;
            }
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
    /// Reads the currency prefix for sCurrencyKey. ReturnValue is set only on success and keeps its
    /// incoming value otherwise.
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
    /// Converts a setup-table item key string to its integer form. ReturnValue is left unchanged
    /// when the conversion throws an MxException.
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
    /// Saves the tree-view preference for the logged-in user. There is no return value beyond
    /// success, and errMsg carries the reason when an MxException occurs.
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

            // Failures from this call surface only as an MxException; with no exception the method
            // reports success even though nothing is read back to confirm the change.
            udfAccess.SetShowTreeViewSetting(bVal);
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
}
