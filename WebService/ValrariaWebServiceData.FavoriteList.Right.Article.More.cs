/*
 * Exposes data-layer operations on favorite lists, rights, articles, groups, appointments, news
 * items, customization and teams as SOAP web methods of the partial ValrariaWebServiceData
 * service. Every method takes the same path: it gets the AddressBookMaster from
 * GetAddressBookMaster, creates an access object from sLoginString, turns PopulateFieldLabels off,
 * and runs one data-layer call. Results go back through ref parameters, copied field by field from
 * Valraria.Data types into the service's own types. A Valraria.Data.MxException becomes a false
 * return with errMsg filled in. Any other exception is not caught and leaves the web method
 * unhandled.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    
  /// <summary>
  /// Clears the recent entry list for the session named by sLoginString. It returns true when
  /// ClearRecentEntryList completes. When an MxException is raised, it returns false and errMsg
  /// carries the exception's message and detail.
  /// </summary>
  [WebMethod]
public bool FavoriteListAccessClearRecentEntryList(string sLoginString, out ErrorMessage errMsg)
{
    // ret starts true and only the catch block sets it to false, so any run of the try block that
    // raises no MxException reports success.
    bool ret = true;
    // errMsg is an out parameter and must be assigned on every path. Setting it to null here
    // covers the success path, so callers can treat a null errMsg as no error.
    errMsg = null;
    try
    {
        Valraria.Data.AddressBookMaster abMaster = this.GetAddressBookMaster();

        // Each request builds its own access object from the login string, and the object is
        // dropped when the method returns.
        Valraria.Data.FavoriteListAccess favoriteListAccess = abMaster.CreateFavoriteListAccess(sLoginString);
        // Label population is switched off on the access object before the operation runs. The
        // same step comes before the operation in every method here.
        favoriteListAccess.PopulateFieldLabels= false;
        favoriteListAccess.ClearRecentEntryList ();
    }
    catch(Valraria.Data.MxException mxException)
    {
        // Only MxException is turned into a result. Other exception types pass through this catch
        // and surface to the client as a fault instead of a false return.
        ret = false;
        errMsg = new ErrorMessage();
        // ErrorDetail and ErrorMessage are copied into the service's ErrorMessage type so the
        // client receives them in the response.
        errMsg.Detail  = mxException.ErrorDetail;
        errMsg.Message = mxException.ErrorMessage;
    }
    return ret;
}

  /// <summary>
  /// Asks RightAccess to rebuild the effective rights of the user given by userKey. userKey is
  /// passed on unchecked, so a null or empty key is handled, or rejected, by the data layer. The
  /// method reports only success or failure.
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
  /// Passes sCultureString to ArticleAccess.SetObjectCulture on a new access object. The string is
  /// not validated here, and the only result is the bool plus errMsg.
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
  /// Returns the groups for the logged-in user as a Group array. sLoginString is used twice: once
  /// to create the access object and again as the argument to GetGroupListForLoggedInUser. If that
  /// call raises an MxException, ReturnValue is left as the caller sent it.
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
        Valraria.Data.GroupList gmGroup = groupAccess.GetGroupListForLoggedInUser(sLoginString);
        // The array is sized to the list's Count, so an empty group list yields a zero-length
        // array, not null.
        ReturnValue = new Group[gmGroup.Count];
        for (int i = 0; i < gmGroup.Count; i++)
        {
            // Each Group is created here, and the copy below writes into its InternalGroupId, Name
            // and Id members. Those members must therefore already exist after construction, or
            // the assignments throw a NullReferenceException that this catch does not handle.
            ReturnValue[i] = new Group();
            // Every property of each field is copied, not just Value: key, constraints,
            // option-list settings, label, name and tag. This lets the client see the field's
            // rules along with its content.
            ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = gmGroup[i].InternalGroupId.MustBeUserOrGroupKey;
            ReturnValue[i].InternalGroupId.MustBeUserKey = gmGroup[i].InternalGroupId.MustBeUserKey;
            ReturnValue[i].InternalGroupId.MaximumCharacters = gmGroup[i].InternalGroupId.MaximumCharacters;
            ReturnValue[i].InternalGroupId.MinimumCharacters = gmGroup[i].InternalGroupId.MinimumCharacters;
            ReturnValue[i].InternalGroupId.Value = gmGroup[i].InternalGroupId.Value;
            ReturnValue[i].InternalGroupId.Key = gmGroup[i].InternalGroupId.Key;
            ReturnValue[i].InternalGroupId.OptionListDefined = gmGroup[i].InternalGroupId.OptionListDefined;
            ReturnValue[i].InternalGroupId.OptionListExclusive = gmGroup[i].InternalGroupId.OptionListExclusive;
            ReturnValue[i].InternalGroupId.Mandatory = gmGroup[i].InternalGroupId.Mandatory;
            ReturnValue[i].InternalGroupId.OptionListId = gmGroup[i].InternalGroupId.OptionListId;
            ReturnValue[i].InternalGroupId.ResourceId = gmGroup[i].InternalGroupId.ResourceId;
            ReturnValue[i].InternalGroupId.Modifiable = gmGroup[i].InternalGroupId.Modifiable;
            ReturnValue[i].InternalGroupId.FieldLabel = gmGroup[i].InternalGroupId.FieldLabel;
            ReturnValue[i].InternalGroupId.FieldName = gmGroup[i].InternalGroupId.FieldName;
            ReturnValue[i].InternalGroupId.Tag = gmGroup[i].InternalGroupId.Tag;
            // The Name field gets the same full property copy as InternalGroupId above.
            ReturnValue[i].Name.MustBeUserOrGroupKey = gmGroup[i].Name.MustBeUserOrGroupKey;
            ReturnValue[i].Name.MustBeUserKey = gmGroup[i].Name.MustBeUserKey;
            ReturnValue[i].Name.MaximumCharacters = gmGroup[i].Name.MaximumCharacters;
            ReturnValue[i].Name.MinimumCharacters = gmGroup[i].Name.MinimumCharacters;
            ReturnValue[i].Name.Value = gmGroup[i].Name.Value;
            ReturnValue[i].Name.Key = gmGroup[i].Name.Key;
            ReturnValue[i].Name.OptionListDefined = gmGroup[i].Name.OptionListDefined;
            ReturnValue[i].Name.OptionListExclusive = gmGroup[i].Name.OptionListExclusive;
            ReturnValue[i].Name.Mandatory = gmGroup[i].Name.Mandatory;
            ReturnValue[i].Name.OptionListId = gmGroup[i].Name.OptionListId;
            ReturnValue[i].Name.ResourceId = gmGroup[i].Name.ResourceId;
            ReturnValue[i].Name.Modifiable = gmGroup[i].Name.Modifiable;
            ReturnValue[i].Name.FieldLabel = gmGroup[i].Name.FieldLabel;
            ReturnValue[i].Name.FieldName = gmGroup[i].Name.FieldName;
            ReturnValue[i].Name.Tag = gmGroup[i].Name.Tag;
            // The Id field is copied the same way. Its Key property is separate from the group's
            // own Key, which is copied last.
            ReturnValue[i].Id.MustBeUserOrGroupKey = gmGroup[i].Id.MustBeUserOrGroupKey;
            ReturnValue[i].Id.MustBeUserKey = gmGroup[i].Id.MustBeUserKey;
            ReturnValue[i].Id.MaximumCharacters = gmGroup[i].Id.MaximumCharacters;
            ReturnValue[i].Id.MinimumCharacters = gmGroup[i].Id.MinimumCharacters;
            ReturnValue[i].Id.Value = gmGroup[i].Id.Value;
            ReturnValue[i].Id.Key = gmGroup[i].Id.Key;
            ReturnValue[i].Id.OptionListDefined = gmGroup[i].Id.OptionListDefined;
            ReturnValue[i].Id.OptionListExclusive = gmGroup[i].Id.OptionListExclusive;
            ReturnValue[i].Id.Mandatory = gmGroup[i].Id.Mandatory;
            ReturnValue[i].Id.OptionListId = gmGroup[i].Id.OptionListId;
            ReturnValue[i].Id.ResourceId = gmGroup[i].Id.ResourceId;
            ReturnValue[i].Id.Modifiable = gmGroup[i].Id.Modifiable;
            ReturnValue[i].Id.FieldLabel = gmGroup[i].Id.FieldLabel;
            ReturnValue[i].Id.FieldName = gmGroup[i].Id.FieldName;
            ReturnValue[i].Id.Tag = gmGroup[i].Id.Tag;
            // The group's Key is a plain value, not a field object, so it is copied in one
            // assignment.
            ReturnValue[i].Key = gmGroup[i].Key;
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
  /// Sets the description of the appointment given by appointmentKey to activity. forAllRecurring
  /// is passed through unchanged, so the data layer decides whether other occurrences of a
  /// recurring appointment are affected.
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
  /// Updates a news item from the client's copy and then writes the stored state back into
  /// pNewsItem. The client's values go into a fresh Valraria.Data.NewsItem field by field, Update
  /// is called, and every field is copied back. If pNewsItem or one of its field members is null, a
  /// NullReferenceException is thrown, and this catch does not handle it.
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
        // The item starts blank, so only fields copied below reach Update; every other property
        // keeps the NewsItem defaults.
        Valraria.Data.NewsItem gmNewsItem = new Valraria.Data.NewsItem();
				// A non-empty key is applied with ResetKey. A null or empty key skips this step
				// and leaves the new item with its own key, which is later returned to the caller.
				// For example, Key = "" keeps the fresh item's key.
				if(pNewsItem.Key != null && pNewsItem.Key.Length > 0)
					gmNewsItem.ResetKey(pNewsItem.Key);
        // Modifiable is read from the fresh server-side object, not from pNewsItem. The data layer
        // therefore decides which fields the client may change, and a client setting Modifiable to
        // true has no effect here.
        if(gmNewsItem.Headline.Modifiable)
        {
            // The if without braces guards only the Value assignment. A null Value keeps the
            // default, but Tag on the next line is copied whenever the field is modifiable.
            if(pNewsItem.Headline.Value != null)
            gmNewsItem.Headline.Value = pNewsItem.Headline.Value;
						gmNewsItem.Headline.Tag = pNewsItem.Headline.Tag;
        }
        // UserContext follows the same rule as Headline: Value is copied only when it is non-null,
        // and Tag is always copied.
        if(gmNewsItem.UserContext.Modifiable)
        {
            if(pNewsItem.UserContext.Value != null)
            gmNewsItem.UserContext.Value = pNewsItem.UserContext.Value;
						gmNewsItem.UserContext.Tag = pNewsItem.UserContext.Tag;
        }
        // LinkType and Importance values are copied with no null test, unlike the text fields.
        // Whatever the client sent, including a default, replaces the item's value.
        if(gmNewsItem.LinkType.Modifiable)
        {
            gmNewsItem.LinkType.Value = pNewsItem.LinkType.Value;
						gmNewsItem.LinkType.Tag = pNewsItem.LinkType.Tag;
        }
        if(gmNewsItem.Importance.Modifiable)
        {
            gmNewsItem.Importance.Value = pNewsItem.Importance.Value;
						gmNewsItem.Importance.Tag = pNewsItem.Importance.Tag;
        }
        // The three parts of ReleaseDate are copied in the order time, date, then full value, each
        // only when the client supplied it. Tag is again copied unconditionally.
        if(gmNewsItem.ReleaseDate.Modifiable)
        {
            if(pNewsItem.ReleaseDate.TimeValue != null)
            gmNewsItem.ReleaseDate.TimeValue = pNewsItem.ReleaseDate.TimeValue;
            if(pNewsItem.ReleaseDate.DateValue != null)
            gmNewsItem.ReleaseDate.DateValue = pNewsItem.ReleaseDate.DateValue;
            if(pNewsItem.ReleaseDate.Value != null)
            gmNewsItem.ReleaseDate.Value = pNewsItem.ReleaseDate.Value;
						gmNewsItem.ReleaseDate.Tag = pNewsItem.ReleaseDate.Tag;
        }
        // KeyWords, Abstract and StoryText repeat the text-field pattern: Value only when
        // non-null, Tag always.
        if(gmNewsItem.KeyWords.Modifiable)
        {
            if(pNewsItem.KeyWords.Value != null)
            gmNewsItem.KeyWords.Value = pNewsItem.KeyWords.Value;
						gmNewsItem.KeyWords.Tag = pNewsItem.KeyWords.Tag;
        }
        if(gmNewsItem.Abstract.Modifiable)
        {
            if(pNewsItem.Abstract.Value != null)
            gmNewsItem.Abstract.Value = pNewsItem.Abstract.Value;
						gmNewsItem.Abstract.Tag = pNewsItem.Abstract.Tag;
        }
        if(gmNewsItem.StoryText.Modifiable)
        {
            if(pNewsItem.StoryText.Value != null)
            gmNewsItem.StoryText.Value = pNewsItem.StoryText.Value;
						gmNewsItem.StoryText.Tag = pNewsItem.StoryText.Tag;
        }
        // Update runs before any write-back. If it raises an MxException, none of the copying
        // below runs, and pNewsItem keeps exactly what the client sent.
        newsItemAccess.Update(gmNewsItem);
        // From here every property of every field is read from gmNewsItem after Update. Any change
        // Update made to the object is therefore returned through the ref parameter, including the
        // Modifiable flags and the constraints.
        pNewsItem.Headline.MustBeUserOrGroupKey = gmNewsItem.Headline.MustBeUserOrGroupKey;
        pNewsItem.Headline.MustBeUserKey = gmNewsItem.Headline.MustBeUserKey;
        pNewsItem.Headline.MaximumCharacters = gmNewsItem.Headline.MaximumCharacters;
        pNewsItem.Headline.MinimumCharacters = gmNewsItem.Headline.MinimumCharacters;
        pNewsItem.Headline.Value = gmNewsItem.Headline.Value;
        pNewsItem.Headline.Key = gmNewsItem.Headline.Key;
        pNewsItem.Headline.OptionListDefined = gmNewsItem.Headline.OptionListDefined;
        pNewsItem.Headline.OptionListExclusive = gmNewsItem.Headline.OptionListExclusive;
        pNewsItem.Headline.Mandatory = gmNewsItem.Headline.Mandatory;
        pNewsItem.Headline.OptionListId = gmNewsItem.Headline.OptionListId;
        pNewsItem.Headline.ResourceId = gmNewsItem.Headline.ResourceId;
        pNewsItem.Headline.Modifiable = gmNewsItem.Headline.Modifiable;
        pNewsItem.Headline.FieldLabel = gmNewsItem.Headline.FieldLabel;
        pNewsItem.Headline.FieldName = gmNewsItem.Headline.FieldName;
        pNewsItem.Headline.Tag = gmNewsItem.Headline.Tag;
        pNewsItem.UserContext.MustBeUserOrGroupKey = gmNewsItem.UserContext.MustBeUserOrGroupKey;
        pNewsItem.UserContext.MustBeUserKey = gmNewsItem.UserContext.MustBeUserKey;
        pNewsItem.UserContext.MaximumCharacters = gmNewsItem.UserContext.MaximumCharacters;
        pNewsItem.UserContext.MinimumCharacters = gmNewsItem.UserContext.MinimumCharacters;
        pNewsItem.UserContext.Value = gmNewsItem.UserContext.Value;
        pNewsItem.UserContext.Key = gmNewsItem.UserContext.Key;
        pNewsItem.UserContext.OptionListDefined = gmNewsItem.UserContext.OptionListDefined;
        pNewsItem.UserContext.OptionListExclusive = gmNewsItem.UserContext.OptionListExclusive;
        pNewsItem.UserContext.Mandatory = gmNewsItem.UserContext.Mandatory;
        pNewsItem.UserContext.OptionListId = gmNewsItem.UserContext.OptionListId;
        pNewsItem.UserContext.ResourceId = gmNewsItem.UserContext.ResourceId;
        pNewsItem.UserContext.Modifiable = gmNewsItem.UserContext.Modifiable;
        pNewsItem.UserContext.FieldLabel = gmNewsItem.UserContext.FieldLabel;
        pNewsItem.UserContext.FieldName = gmNewsItem.UserContext.FieldName;
        pNewsItem.UserContext.Tag = gmNewsItem.UserContext.Tag;
        // LinkType and Importance carry MaximumValue and MinimumValue instead of character limits,
        // and have no MustBeUserKey or MustBeUserOrGroupKey flags.
        pNewsItem.LinkType.Value = gmNewsItem.LinkType.Value;
        pNewsItem.LinkType.MaximumValue = gmNewsItem.LinkType.MaximumValue;
        pNewsItem.LinkType.MinimumValue = gmNewsItem.LinkType.MinimumValue;
        pNewsItem.LinkType.Key = gmNewsItem.LinkType.Key;
        pNewsItem.LinkType.OptionListDefined = gmNewsItem.LinkType.OptionListDefined;
        pNewsItem.LinkType.OptionListExclusive = gmNewsItem.LinkType.OptionListExclusive;
        pNewsItem.LinkType.Mandatory = gmNewsItem.LinkType.Mandatory;
        pNewsItem.LinkType.OptionListId = gmNewsItem.LinkType.OptionListId;
        pNewsItem.LinkType.ResourceId = gmNewsItem.LinkType.ResourceId;
        pNewsItem.LinkType.Modifiable = gmNewsItem.LinkType.Modifiable;
        pNewsItem.LinkType.FieldLabel = gmNewsItem.LinkType.FieldLabel;
        pNewsItem.LinkType.FieldName = gmNewsItem.LinkType.FieldName;
        pNewsItem.LinkType.Tag = gmNewsItem.LinkType.Tag;
        pNewsItem.Importance.Value = gmNewsItem.Importance.Value;
        pNewsItem.Importance.MaximumValue = gmNewsItem.Importance.MaximumValue;
        pNewsItem.Importance.MinimumValue = gmNewsItem.Importance.MinimumValue;
        pNewsItem.Importance.Key = gmNewsItem.Importance.Key;
        pNewsItem.Importance.OptionListDefined = gmNewsItem.Importance.OptionListDefined;
        pNewsItem.Importance.OptionListExclusive = gmNewsItem.Importance.OptionListExclusive;
        pNewsItem.Importance.Mandatory = gmNewsItem.Importance.Mandatory;
        pNewsItem.Importance.OptionListId = gmNewsItem.Importance.OptionListId;
        pNewsItem.Importance.ResourceId = gmNewsItem.Importance.ResourceId;
        pNewsItem.Importance.Modifiable = gmNewsItem.Importance.Modifiable;
        pNewsItem.Importance.FieldLabel = gmNewsItem.Importance.FieldLabel;
        pNewsItem.Importance.FieldName = gmNewsItem.Importance.FieldName;
        pNewsItem.Importance.Tag = gmNewsItem.Importance.Tag;
        // ReleaseDate also returns NullPossible along with its time, date and full-value parts.
        pNewsItem.ReleaseDate.NullPossible = gmNewsItem.ReleaseDate.NullPossible;
        pNewsItem.ReleaseDate.TimeValue = gmNewsItem.ReleaseDate.TimeValue;
        pNewsItem.ReleaseDate.DateValue = gmNewsItem.ReleaseDate.DateValue;
        pNewsItem.ReleaseDate.Value = gmNewsItem.ReleaseDate.Value;
        // The pattern comes from the static MxDateTime.MxDateTimePattern, not from the item, so
        // the same pattern is reported whatever the item holds.
        pNewsItem.ReleaseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
        pNewsItem.ReleaseDate.Key = gmNewsItem.ReleaseDate.Key;
        pNewsItem.ReleaseDate.OptionListDefined = gmNewsItem.ReleaseDate.OptionListDefined;
        pNewsItem.ReleaseDate.OptionListExclusive = gmNewsItem.ReleaseDate.OptionListExclusive;
        pNewsItem.ReleaseDate.Mandatory = gmNewsItem.ReleaseDate.Mandatory;
        pNewsItem.ReleaseDate.OptionListId = gmNewsItem.ReleaseDate.OptionListId;
        pNewsItem.ReleaseDate.ResourceId = gmNewsItem.ReleaseDate.ResourceId;
        pNewsItem.ReleaseDate.Modifiable = gmNewsItem.ReleaseDate.Modifiable;
        pNewsItem.ReleaseDate.FieldLabel = gmNewsItem.ReleaseDate.FieldLabel;
        pNewsItem.ReleaseDate.FieldName = gmNewsItem.ReleaseDate.FieldName;
        pNewsItem.ReleaseDate.Tag = gmNewsItem.ReleaseDate.Tag;
        pNewsItem.KeyWords.MustBeUserOrGroupKey = gmNewsItem.KeyWords.MustBeUserOrGroupKey;
        pNewsItem.KeyWords.MustBeUserKey = gmNewsItem.KeyWords.MustBeUserKey;
        pNewsItem.KeyWords.MaximumCharacters = gmNewsItem.KeyWords.MaximumCharacters;
        pNewsItem.KeyWords.MinimumCharacters = gmNewsItem.KeyWords.MinimumCharacters;
        pNewsItem.KeyWords.Value = gmNewsItem.KeyWords.Value;
        pNewsItem.KeyWords.Key = gmNewsItem.KeyWords.Key;
        pNewsItem.KeyWords.OptionListDefined = gmNewsItem.KeyWords.OptionListDefined;
        pNewsItem.KeyWords.OptionListExclusive = gmNewsItem.KeyWords.OptionListExclusive;
        pNewsItem.KeyWords.Mandatory = gmNewsItem.KeyWords.Mandatory;
        pNewsItem.KeyWords.OptionListId = gmNewsItem.KeyWords.OptionListId;
        pNewsItem.KeyWords.ResourceId = gmNewsItem.KeyWords.ResourceId;
        pNewsItem.KeyWords.Modifiable = gmNewsItem.KeyWords.Modifiable;
        pNewsItem.KeyWords.FieldLabel = gmNewsItem.KeyWords.FieldLabel;
        pNewsItem.KeyWords.FieldName = gmNewsItem.KeyWords.FieldName;
        pNewsItem.KeyWords.Tag = gmNewsItem.KeyWords.Tag;
        pNewsItem.Abstract.MustBeUserOrGroupKey = gmNewsItem.Abstract.MustBeUserOrGroupKey;
        pNewsItem.Abstract.MustBeUserKey = gmNewsItem.Abstract.MustBeUserKey;
        pNewsItem.Abstract.MaximumCharacters = gmNewsItem.Abstract.MaximumCharacters;
        pNewsItem.Abstract.MinimumCharacters = gmNewsItem.Abstract.MinimumCharacters;
        pNewsItem.Abstract.Value = gmNewsItem.Abstract.Value;
        pNewsItem.Abstract.Key = gmNewsItem.Abstract.Key;
        pNewsItem.Abstract.OptionListDefined = gmNewsItem.Abstract.OptionListDefined;
        pNewsItem.Abstract.OptionListExclusive = gmNewsItem.Abstract.OptionListExclusive;
        pNewsItem.Abstract.Mandatory = gmNewsItem.Abstract.Mandatory;
        pNewsItem.Abstract.OptionListId = gmNewsItem.Abstract.OptionListId;
        pNewsItem.Abstract.ResourceId = gmNewsItem.Abstract.ResourceId;
        pNewsItem.Abstract.Modifiable = gmNewsItem.Abstract.Modifiable;
        pNewsItem.Abstract.FieldLabel = gmNewsItem.Abstract.FieldLabel;
        pNewsItem.Abstract.FieldName = gmNewsItem.Abstract.FieldName;
        pNewsItem.Abstract.Tag = gmNewsItem.Abstract.Tag;
        pNewsItem.StoryText.MustBeUserOrGroupKey = gmNewsItem.StoryText.MustBeUserOrGroupKey;
        pNewsItem.StoryText.MustBeUserKey = gmNewsItem.StoryText.MustBeUserKey;
        pNewsItem.StoryText.MaximumCharacters = gmNewsItem.StoryText.MaximumCharacters;
        pNewsItem.StoryText.MinimumCharacters = gmNewsItem.StoryText.MinimumCharacters;
        pNewsItem.StoryText.Value = gmNewsItem.StoryText.Value;
        pNewsItem.StoryText.Key = gmNewsItem.StoryText.Key;
        pNewsItem.StoryText.OptionListDefined = gmNewsItem.StoryText.OptionListDefined;
        pNewsItem.StoryText.OptionListExclusive = gmNewsItem.StoryText.OptionListExclusive;
        pNewsItem.StoryText.Mandatory = gmNewsItem.StoryText.Mandatory;
        pNewsItem.StoryText.OptionListId = gmNewsItem.StoryText.OptionListId;
        pNewsItem.StoryText.ResourceId = gmNewsItem.StoryText.ResourceId;
        pNewsItem.StoryText.Modifiable = gmNewsItem.StoryText.Modifiable;
        pNewsItem.StoryText.FieldLabel = gmNewsItem.StoryText.FieldLabel;
        pNewsItem.StoryText.FieldName = gmNewsItem.StoryText.FieldName;
        pNewsItem.StoryText.Tag = gmNewsItem.StoryText.Tag;
        // The key is copied last. When no key was supplied, this hands the key of the item built
        // here back to the caller.
        pNewsItem.Key = gmNewsItem.Key;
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
  /// Returns the string from GroupAccess.GetLoggedInDbServer through ReturnValue. If that call
  /// raises an MxException, ReturnValue keeps the caller's value.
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
  /// Adds the keys in pListOfEntryKeys to the favorite list named by sFavoriteListKey. The
  /// ArrayList is handed to the data layer as received; its element types, duplicates and emptiness
  /// are not checked here.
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
  /// Returns the key of the logged-in user through ReturnValue, as reported by CustomizationAccess
  /// for the given login string. ReturnValue is unchanged when an MxException occurs.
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
  /// Returns the users available to the team given by teamKey as a Resource array. The list comes
  /// from TeamAccess.GetTeamAvailableUserList, and ReturnValue is replaced only if that call
  /// succeeds.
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
        Valraria.Data.ResourceList gmResource = teamAccess.GetTeamAvailableUserList(teamKey);
        // A zero Count yields an empty array, not null, so callers can loop over the result
        // without a null check on success.
        ReturnValue = new Resource[gmResource.Count];
        for (int i = 0; i < gmResource.Count; i++)
        {
            // Each Resource is new, and its Name member must exist after construction for the copy
            // below to work.
            ReturnValue[i] = new Resource();
            ReturnValue[i].Name.MustBeUserOrGroupKey = gmResource[i].Name.MustBeUserOrGroupKey;
            ReturnValue[i].Name.MustBeUserKey = gmResource[i].Name.MustBeUserKey;
            ReturnValue[i].Name.MaximumCharacters = gmResource[i].Name.MaximumCharacters;
            ReturnValue[i].Name.MinimumCharacters = gmResource[i].Name.MinimumCharacters;
            ReturnValue[i].Name.Value = gmResource[i].Name.Value;
            ReturnValue[i].Name.Key = gmResource[i].Name.Key;
            ReturnValue[i].Name.OptionListDefined = gmResource[i].Name.OptionListDefined;
            ReturnValue[i].Name.OptionListExclusive = gmResource[i].Name.OptionListExclusive;
            ReturnValue[i].Name.Mandatory = gmResource[i].Name.Mandatory;
            ReturnValue[i].Name.OptionListId = gmResource[i].Name.OptionListId;
            ReturnValue[i].Name.ResourceId = gmResource[i].Name.ResourceId;
            ReturnValue[i].Name.Modifiable = gmResource[i].Name.Modifiable;
            ReturnValue[i].Name.FieldLabel = gmResource[i].Name.FieldLabel;
            ReturnValue[i].Name.FieldName = gmResource[i].Name.FieldName;
            ReturnValue[i].Name.Tag = gmResource[i].Name.Tag;
            // Type and Key are plain values and are copied directly. Name is the only field object
            // on Resource copied here.
            ReturnValue[i].Type = gmResource[i].Type;
            ReturnValue[i].Key = gmResource[i].Key;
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
