using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    
  /// <summary>
  /// Clears the recent-entry list for the session in sLoginString. Returns true on success; on an
  /// MxException returns false and fills errMsg with its message and detail. Any other exception
  /// type is not caught here and propagates to the ASMX runtime as a SOAP fault.
  /// </summary>
  [WebMethod]
public bool FavoriteListAccessClearRecentEntryList(string sLoginString, out ErrorMessage errMsg)
{
    bool ret = true;
    errMsg = null;
    try
    {
        Valraria.Data.AddressBookMaster abMaster = this.GetAddressBookMaster();

        Valraria.Data.FavoriteListAccess favoriteListAccess = abMaster.CreateFavoriteListAccess(sLoginString);
        // Field labels are turned off on every access object in this class; none of these calls
        // returns labels built by the access object itself, so they are not needed.
        favoriteListAccess.PopulateFieldLabels= false;
        favoriteListAccess.ClearRecentEntryList ();
    }
    catch(Valraria.Data.MxException mxException)
    {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail  = mxException.ErrorDetail;
        errMsg.Message = mxException.ErrorMessage;
    }
    return ret;
}

  /// <summary>
  /// Rebuilds the effective rights of the user identified by userKey, using the session in
  /// sLoginString. Follows the same true/false plus errMsg contract as the other methods.
  /// </summary>
  [WebMethod]
public bool RightAccessRebuildUserEffectiveRights(string sLoginString, string userKey, out ErrorMessage errMsg)
{
    bool ret = true;
    errMsg = null;
    try
    {
        Valraria.Data.AddressBookMaster abMaster = this.GetAddressBookMaster();

        Valraria.Data.RightAccess rightAccess = abMaster.CreateRightAccess(sLoginString);
        rightAccess.PopulateFieldLabels= false;
        rightAccess.RebuildUserEffectiveRights (userKey);
    }
    catch(Valraria.Data.MxException mxException)
    {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail  = mxException.ErrorDetail;
        errMsg.Message = mxException.ErrorMessage;
    }
    return ret;
}

  /// <summary>
  /// Sets the culture used by the article access object for this call only; the object is created
  /// per request and discarded, so the setting does not persist across calls here.
  /// </summary>
  [WebMethod]
public bool ArticleAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
{
    bool ret = true;
    errMsg = null;
    try
    {
        Valraria.Data.AddressBookMaster abMaster = this.GetAddressBookMaster();

        Valraria.Data.ArticleAccess articleAccess = abMaster.CreateArticleAccess(sLoginString);
        articleAccess.PopulateFieldLabels= false;
        articleAccess.SetObjectCulture (sCultureString);
    }
    catch(Valraria.Data.MxException mxException)
    {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail  = mxException.ErrorDetail;
        errMsg.Message = mxException.ErrorMessage;
    }
    return ret;
}

  /// <summary>
  /// Returns the groups of the logged-in user in ReturnValue. On success ReturnValue is replaced by
  /// a new array sized to the list, so an empty list yields a zero-length array, not null. On an
  /// MxException, ReturnValue keeps what the caller passed in.
  /// </summary>
  [WebMethod]
public bool GroupAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
{
    bool ret = true;
    errMsg = null;
    try
    {
        Valraria.Data.AddressBookMaster abMaster = this.GetAddressBookMaster();

        Valraria.Data.GroupAccess groupAccess = abMaster.CreateGroupAccess(sLoginString);
        groupAccess.PopulateFieldLabels= false;
        // The login string is passed both to create the access object and to this call.
        Valraria.Data.GroupList groupList = groupAccess.GetGroupListForLoggedInUser(sLoginString);
        ReturnValue = new Group[groupList.Count];
        for (int i = 0; i < groupList.Count; i++)
        {
            // Each data-layer field object is copied member by member into the web-service type,
            // because the data-layer classes are not what the SOAP contract exposes; a new member
            // on the field type needs a line here in each block or it is silently not returned.
            ReturnValue[i] = new Group();
            ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = groupList[i].InternalGroupId.MustBeUserOrGroupKey;
            ReturnValue[i].InternalGroupId.MustBeUserKey = groupList[i].InternalGroupId.MustBeUserKey;
            ReturnValue[i].InternalGroupId.MaximumCharacters = groupList[i].InternalGroupId.MaximumCharacters;
            ReturnValue[i].InternalGroupId.MinimumCharacters = groupList[i].InternalGroupId.MinimumCharacters;
            ReturnValue[i].InternalGroupId.Value = groupList[i].InternalGroupId.Value;
            ReturnValue[i].InternalGroupId.Key = groupList[i].InternalGroupId.Key;
            ReturnValue[i].InternalGroupId.OptionListDefined = groupList[i].InternalGroupId.OptionListDefined;
            ReturnValue[i].InternalGroupId.OptionListExclusive = groupList[i].InternalGroupId.OptionListExclusive;
            ReturnValue[i].InternalGroupId.Mandatory = groupList[i].InternalGroupId.Mandatory;
            ReturnValue[i].InternalGroupId.OptionListId = groupList[i].InternalGroupId.OptionListId;
            ReturnValue[i].InternalGroupId.ResourceId = groupList[i].InternalGroupId.ResourceId;
            ReturnValue[i].InternalGroupId.Modifiable = groupList[i].InternalGroupId.Modifiable;
            ReturnValue[i].InternalGroupId.FieldLabel = groupList[i].InternalGroupId.FieldLabel;
            ReturnValue[i].InternalGroupId.FieldName = groupList[i].InternalGroupId.FieldName;
            ReturnValue[i].InternalGroupId.Tag = groupList[i].InternalGroupId.Tag;
            ReturnValue[i].Name.MustBeUserOrGroupKey = groupList[i].Name.MustBeUserOrGroupKey;
            ReturnValue[i].Name.MustBeUserKey = groupList[i].Name.MustBeUserKey;
            ReturnValue[i].Name.MaximumCharacters = groupList[i].Name.MaximumCharacters;
            ReturnValue[i].Name.MinimumCharacters = groupList[i].Name.MinimumCharacters;
            ReturnValue[i].Name.Value = groupList[i].Name.Value;
            ReturnValue[i].Name.Key = groupList[i].Name.Key;
            ReturnValue[i].Name.OptionListDefined = groupList[i].Name.OptionListDefined;
            ReturnValue[i].Name.OptionListExclusive = groupList[i].Name.OptionListExclusive;
            ReturnValue[i].Name.Mandatory = groupList[i].Name.Mandatory;
            ReturnValue[i].Name.OptionListId = groupList[i].Name.OptionListId;
            ReturnValue[i].Name.ResourceId = groupList[i].Name.ResourceId;
            ReturnValue[i].Name.Modifiable = groupList[i].Name.Modifiable;
            ReturnValue[i].Name.FieldLabel = groupList[i].Name.FieldLabel;
            ReturnValue[i].Name.FieldName = groupList[i].Name.FieldName;
            ReturnValue[i].Name.Tag = groupList[i].Name.Tag;
            ReturnValue[i].Id.MustBeUserOrGroupKey = groupList[i].Id.MustBeUserOrGroupKey;
            ReturnValue[i].Id.MustBeUserKey = groupList[i].Id.MustBeUserKey;
            ReturnValue[i].Id.MaximumCharacters = groupList[i].Id.MaximumCharacters;
            ReturnValue[i].Id.MinimumCharacters = groupList[i].Id.MinimumCharacters;
            ReturnValue[i].Id.Value = groupList[i].Id.Value;
            ReturnValue[i].Id.Key = groupList[i].Id.Key;
            ReturnValue[i].Id.OptionListDefined = groupList[i].Id.OptionListDefined;
            ReturnValue[i].Id.OptionListExclusive = groupList[i].Id.OptionListExclusive;
            ReturnValue[i].Id.Mandatory = groupList[i].Id.Mandatory;
            ReturnValue[i].Id.OptionListId = groupList[i].Id.OptionListId;
            ReturnValue[i].Id.ResourceId = groupList[i].Id.ResourceId;
            ReturnValue[i].Id.Modifiable = groupList[i].Id.Modifiable;
            ReturnValue[i].Id.FieldLabel = groupList[i].Id.FieldLabel;
            ReturnValue[i].Id.FieldName = groupList[i].Id.FieldName;
            ReturnValue[i].Id.Tag = groupList[i].Id.Tag;
            // Key is a plain value, unlike the field objects above.
            ReturnValue[i].Key = groupList[i].Key;
        }
    }
    catch(Valraria.Data.MxException mxException)
    {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail  = mxException.ErrorDetail;
        errMsg.Message = mxException.ErrorMessage;
    }
    return ret;
}

  /// <summary>
  /// Sets the description of the appointment identified by appointmentKey; forAllRecurring is
  /// passed unchanged to the data layer to say whether the whole recurring series is affected.
  /// </summary>
  [WebMethod]
public bool AppointmentAccessSetDescription(string sLoginString, string appointmentKey, string activity, bool forAllRecurring, out ErrorMessage errMsg)
{
    bool ret = true;
    errMsg = null;
    try
    {
        Valraria.Data.AddressBookMaster abMaster = this.GetAddressBookMaster();

        Valraria.Data.AppointmentAccess appointmentAccess = abMaster.CreateAppointmentAccess(sLoginString);
        appointmentAccess.PopulateFieldLabels= false;
        appointmentAccess.SetDescription (appointmentKey, activity, forAllRecurring);
    }
    catch(Valraria.Data.MxException mxException)
    {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail  = mxException.ErrorDetail;
        errMsg.Message = mxException.ErrorMessage;
    }
    return ret;
}

  /// <summary>
  /// Builds a new data-layer news item from the client's item, writes it with Update, then copies
  /// the resulting state back into pNewsItem. pNewsItem and its field objects must be non-null; a
  /// null one raises a NullReferenceException, which the MxException handler does not catch.
  /// </summary>
  [WebMethod]
public bool NewsItemAccessUpdate(string sLoginString, ref NewsItem pNewsItem, out ErrorMessage errMsg)
{
    bool ret = true;
    errMsg = null;
    try
    {
        Valraria.Data.AddressBookMaster abMaster = this.GetAddressBookMaster();

        Valraria.Data.NewsItemAccess newsItemAccess = abMaster.CreateNewsItemAccess(sLoginString);
        newsItemAccess.PopulateFieldLabels= false;
        Valraria.Data.NewsItem newsItem = new Valraria.Data.NewsItem();
				// A caller-supplied key is applied only when non-empty; with a null or empty key
				// the new item keeps whatever key its constructor gave it, and Update runs against
				// that.
				if(pNewsItem.Key != null && pNewsItem.Key.Length > 0)
					newsItem.ResetKey(pNewsItem.Key);
        // Each field is copied only when the fresh item reports it as modifiable; input for a
        // non-modifiable field is dropped without an error, and the caller sees the server's value
        // in the echo below.
        if(newsItem.Headline.Modifiable)
        {
            // A null Value leaves the default from the new item in place, so a client cannot clear
            // a text field by sending null; an empty string is copied and does overwrite it.
            if(pNewsItem.Headline.Value != null)
            newsItem.Headline.Value = pNewsItem.Headline.Value;
						// Tag is copied even when Value was null, so a client can change the tag
						// without touching the value.
						newsItem.Headline.Tag = pNewsItem.Headline.Tag;
        }
        if(newsItem.UserContext.Modifiable)
        {
            if(pNewsItem.UserContext.Value != null)
            newsItem.UserContext.Value = pNewsItem.UserContext.Value;
						newsItem.UserContext.Tag = pNewsItem.UserContext.Tag;
        }
        if(newsItem.LinkType.Modifiable)
        {
            // LinkType and Importance have no null check, so whatever the client sends, including
            // a default value, replaces the field's value.
            newsItem.LinkType.Value = pNewsItem.LinkType.Value;
						newsItem.LinkType.Tag = pNewsItem.LinkType.Tag;
        }
        if(newsItem.Importance.Modifiable)
        {
            newsItem.Importance.Value = pNewsItem.Importance.Value;
						newsItem.Importance.Tag = pNewsItem.Importance.Tag;
        }
        if(newsItem.ReleaseDate.Modifiable)
        {
            // Time, date and combined Value are applied in this order, each only when non-null, so
            // a later non-null part is set after the earlier ones; reordering these may change
            // which part wins if the setters affect each other.
            if(pNewsItem.ReleaseDate.TimeValue != null)
            newsItem.ReleaseDate.TimeValue = pNewsItem.ReleaseDate.TimeValue;
            if(pNewsItem.ReleaseDate.DateValue != null)
            newsItem.ReleaseDate.DateValue = pNewsItem.ReleaseDate.DateValue;
            if(pNewsItem.ReleaseDate.Value != null)
            newsItem.ReleaseDate.Value = pNewsItem.ReleaseDate.Value;
						newsItem.ReleaseDate.Tag = pNewsItem.ReleaseDate.Tag;
        }
        if(newsItem.KeyWords.Modifiable)
        {
            if(pNewsItem.KeyWords.Value != null)
            newsItem.KeyWords.Value = pNewsItem.KeyWords.Value;
						newsItem.KeyWords.Tag = pNewsItem.KeyWords.Tag;
        }
        if(newsItem.Abstract.Modifiable)
        {
            if(pNewsItem.Abstract.Value != null)
            newsItem.Abstract.Value = pNewsItem.Abstract.Value;
						newsItem.Abstract.Tag = pNewsItem.Abstract.Tag;
        }
        if(newsItem.StoryText.Modifiable)
        {
            if(pNewsItem.StoryText.Value != null)
            newsItem.StoryText.Value = pNewsItem.StoryText.Value;
						newsItem.StoryText.Tag = pNewsItem.StoryText.Tag;
        }
        // The item is written before anything is copied back, so the echo below reflects the state
        // after Update; if Update throws, pNewsItem keeps the client's input as sent and only
        // errMsg tells of the failure.
        newsItemAccess.Update(newsItem);
        // Every field, including limits, labels and the modifiable flag, is copied back into the
        // ref parameter so the client receives the item as the data layer now holds it, not just
        // what it sent.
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
        pNewsItem.Headline.Modifiable = newsItem.Headline.Modifiable;
        pNewsItem.Headline.FieldLabel = newsItem.Headline.FieldLabel;
        pNewsItem.Headline.FieldName = newsItem.Headline.FieldName;
        pNewsItem.Headline.Tag = newsItem.Headline.Tag;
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
        pNewsItem.UserContext.Modifiable = newsItem.UserContext.Modifiable;
        pNewsItem.UserContext.FieldLabel = newsItem.UserContext.FieldLabel;
        pNewsItem.UserContext.FieldName = newsItem.UserContext.FieldName;
        pNewsItem.UserContext.Tag = newsItem.UserContext.Tag;
        pNewsItem.LinkType.Value = newsItem.LinkType.Value;
        pNewsItem.LinkType.MaximumValue = newsItem.LinkType.MaximumValue;
        pNewsItem.LinkType.MinimumValue = newsItem.LinkType.MinimumValue;
        pNewsItem.LinkType.Key = newsItem.LinkType.Key;
        pNewsItem.LinkType.OptionListDefined = newsItem.LinkType.OptionListDefined;
        pNewsItem.LinkType.OptionListExclusive = newsItem.LinkType.OptionListExclusive;
        pNewsItem.LinkType.Mandatory = newsItem.LinkType.Mandatory;
        pNewsItem.LinkType.OptionListId = newsItem.LinkType.OptionListId;
        pNewsItem.LinkType.ResourceId = newsItem.LinkType.ResourceId;
        pNewsItem.LinkType.Modifiable = newsItem.LinkType.Modifiable;
        pNewsItem.LinkType.FieldLabel = newsItem.LinkType.FieldLabel;
        pNewsItem.LinkType.FieldName = newsItem.LinkType.FieldName;
        pNewsItem.LinkType.Tag = newsItem.LinkType.Tag;
        pNewsItem.Importance.Value = newsItem.Importance.Value;
        pNewsItem.Importance.MaximumValue = newsItem.Importance.MaximumValue;
        pNewsItem.Importance.MinimumValue = newsItem.Importance.MinimumValue;
        pNewsItem.Importance.Key = newsItem.Importance.Key;
        pNewsItem.Importance.OptionListDefined = newsItem.Importance.OptionListDefined;
        pNewsItem.Importance.OptionListExclusive = newsItem.Importance.OptionListExclusive;
        pNewsItem.Importance.Mandatory = newsItem.Importance.Mandatory;
        pNewsItem.Importance.OptionListId = newsItem.Importance.OptionListId;
        pNewsItem.Importance.ResourceId = newsItem.Importance.ResourceId;
        pNewsItem.Importance.Modifiable = newsItem.Importance.Modifiable;
        pNewsItem.Importance.FieldLabel = newsItem.Importance.FieldLabel;
        pNewsItem.Importance.FieldName = newsItem.Importance.FieldName;
        pNewsItem.Importance.Tag = newsItem.Importance.Tag;
        pNewsItem.ReleaseDate.NullPossible = newsItem.ReleaseDate.NullPossible;
        pNewsItem.ReleaseDate.TimeValue = newsItem.ReleaseDate.TimeValue;
        pNewsItem.ReleaseDate.DateValue = newsItem.ReleaseDate.DateValue;
        pNewsItem.ReleaseDate.Value = newsItem.ReleaseDate.Value;
        // The pattern is read from the static MxDateTime type, not from the item, so every
        // returned release date carries the same pattern.
        pNewsItem.ReleaseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
        pNewsItem.ReleaseDate.Key = newsItem.ReleaseDate.Key;
        pNewsItem.ReleaseDate.OptionListDefined = newsItem.ReleaseDate.OptionListDefined;
        pNewsItem.ReleaseDate.OptionListExclusive = newsItem.ReleaseDate.OptionListExclusive;
        pNewsItem.ReleaseDate.Mandatory = newsItem.ReleaseDate.Mandatory;
        pNewsItem.ReleaseDate.OptionListId = newsItem.ReleaseDate.OptionListId;
        pNewsItem.ReleaseDate.ResourceId = newsItem.ReleaseDate.ResourceId;
        pNewsItem.ReleaseDate.Modifiable = newsItem.ReleaseDate.Modifiable;
        pNewsItem.ReleaseDate.FieldLabel = newsItem.ReleaseDate.FieldLabel;
        pNewsItem.ReleaseDate.FieldName = newsItem.ReleaseDate.FieldName;
        pNewsItem.ReleaseDate.Tag = newsItem.ReleaseDate.Tag;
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
        pNewsItem.KeyWords.Modifiable = newsItem.KeyWords.Modifiable;
        pNewsItem.KeyWords.FieldLabel = newsItem.KeyWords.FieldLabel;
        pNewsItem.KeyWords.FieldName = newsItem.KeyWords.FieldName;
        pNewsItem.KeyWords.Tag = newsItem.KeyWords.Tag;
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
        pNewsItem.Abstract.Modifiable = newsItem.Abstract.Modifiable;
        pNewsItem.Abstract.FieldLabel = newsItem.Abstract.FieldLabel;
        pNewsItem.Abstract.FieldName = newsItem.Abstract.FieldName;
        pNewsItem.Abstract.Tag = newsItem.Abstract.Tag;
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
        pNewsItem.StoryText.Modifiable = newsItem.StoryText.Modifiable;
        pNewsItem.StoryText.FieldLabel = newsItem.StoryText.FieldLabel;
        pNewsItem.StoryText.FieldName = newsItem.StoryText.FieldName;
        pNewsItem.StoryText.Tag = newsItem.StoryText.Tag;
        // Copied last so the client gets the key of the stored item, which matters when the
        // request carried no key.
        pNewsItem.Key = newsItem.Key;
    }
    catch(Valraria.Data.MxException mxException)
    {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail  = mxException.ErrorDetail;
        errMsg.Message = mxException.ErrorMessage;
    }
    return ret;
}

  /// <summary>
  /// Returns the database server of the logged-in session in ReturnValue; on an MxException
  /// ReturnValue is left as the caller sent it.
  /// </summary>
  [WebMethod]
public bool GroupAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
{
    bool ret = true;
    errMsg = null;
    try
    {
        Valraria.Data.AddressBookMaster abMaster = this.GetAddressBookMaster();

        Valraria.Data.GroupAccess groupAccess = abMaster.CreateGroupAccess(sLoginString);
        groupAccess.PopulateFieldLabels= false;
        ReturnValue = groupAccess.GetLoggedInDbServer ();
    }
    catch(Valraria.Data.MxException mxException)
    {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail  = mxException.ErrorDetail;
        errMsg.Message = mxException.ErrorMessage;
    }
    return ret;
}

  /// <summary>
  /// Adds the entry keys in pListOfEntryKeys to the favourite list sFavoriteListKey. The ArrayList
  /// is passed through unchanged, so element types, duplicates and an empty list are left to the
  /// data layer.
  /// </summary>
  [WebMethod]
public bool FavoriteListAccessAddEntriesToFavoriteList(string sLoginString, string sFavoriteListKey, System.Collections.ArrayList pListOfEntryKeys, out ErrorMessage errMsg)
{
    bool ret = true;
    errMsg = null;
    try
    {
        Valraria.Data.AddressBookMaster abMaster = this.GetAddressBookMaster();

        Valraria.Data.FavoriteListAccess favoriteListAccess = abMaster.CreateFavoriteListAccess(sLoginString);
        favoriteListAccess.PopulateFieldLabels= false;
        favoriteListAccess.AddEntriesToFavoriteList (sFavoriteListKey, pListOfEntryKeys);
    }
    catch(Valraria.Data.MxException mxException)
    {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail  = mxException.ErrorDetail;
        errMsg.Message = mxException.ErrorMessage;
    }
    return ret;
}

  /// <summary>
  /// Returns the key of the user behind sLoginString in ReturnValue; on failure ReturnValue is
  /// unchanged and errMsg is set.
  /// </summary>
  [WebMethod]
public bool CustomizationAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
{
    bool ret = true;
    errMsg = null;
    try
    {
        Valraria.Data.AddressBookMaster abMaster = this.GetAddressBookMaster();

        Valraria.Data.CustomizationAccess customizationAccess = abMaster.CreateCustomizationAccess(sLoginString);
        customizationAccess.PopulateFieldLabels= false;
        ReturnValue = customizationAccess.GetLoggedInUserKey ();
    }
    catch(Valraria.Data.MxException mxException)
    {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail  = mxException.ErrorDetail;
        errMsg.Message = mxException.ErrorMessage;
    }
    return ret;
}

  /// <summary>
  /// Returns the users available to the team teamKey as Resource objects. As with the group list,
  /// success always replaces ReturnValue with a new array, zero-length when the list is empty.
  /// </summary>
  [WebMethod]
public bool TeamAccessGetTeamAvailableUserList(string sLoginString, string teamKey, ref Resource[] ReturnValue, out ErrorMessage errMsg)
{
    bool ret = true;
    errMsg = null;
    try
    {
        Valraria.Data.AddressBookMaster abMaster = this.GetAddressBookMaster();

        Valraria.Data.TeamAccess teamAccess = abMaster.CreateTeamAccess(sLoginString);
        teamAccess.PopulateFieldLabels= false;
        Valraria.Data.ResourceList resourceList = teamAccess.GetTeamAvailableUserList(teamKey);
        ReturnValue = new Resource[resourceList.Count];
        for (int i = 0; i < resourceList.Count; i++)
        {
            // Only Name, Type and Key are copied per resource; any other member of the data-layer
            // resource is not returned.
            ReturnValue[i] = new Resource();
            ReturnValue[i].Name.MustBeUserOrGroupKey = resourceList[i].Name.MustBeUserOrGroupKey;
            ReturnValue[i].Name.MustBeUserKey = resourceList[i].Name.MustBeUserKey;
            ReturnValue[i].Name.MaximumCharacters = resourceList[i].Name.MaximumCharacters;
            ReturnValue[i].Name.MinimumCharacters = resourceList[i].Name.MinimumCharacters;
            ReturnValue[i].Name.Value = resourceList[i].Name.Value;
            ReturnValue[i].Name.Key = resourceList[i].Name.Key;
            ReturnValue[i].Name.OptionListDefined = resourceList[i].Name.OptionListDefined;
            ReturnValue[i].Name.OptionListExclusive = resourceList[i].Name.OptionListExclusive;
            ReturnValue[i].Name.Mandatory = resourceList[i].Name.Mandatory;
            ReturnValue[i].Name.OptionListId = resourceList[i].Name.OptionListId;
            ReturnValue[i].Name.ResourceId = resourceList[i].Name.ResourceId;
            ReturnValue[i].Name.Modifiable = resourceList[i].Name.Modifiable;
            ReturnValue[i].Name.FieldLabel = resourceList[i].Name.FieldLabel;
            ReturnValue[i].Name.FieldName = resourceList[i].Name.FieldName;
            ReturnValue[i].Name.Tag = resourceList[i].Name.Tag;
            ReturnValue[i].Type = resourceList[i].Type;
            ReturnValue[i].Key = resourceList[i].Key;
        }
    }
    catch(Valraria.Data.MxException mxException)
    {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail  = mxException.ErrorDetail;
        errMsg.Message = mxException.ErrorMessage;
    }
    return ret;
} 
} // End class
