/*
 * Exposes web methods that each call one operation on the address book library and report the
 * outcome as a bool plus an ErrorMessage. Each method gets the master from GetAddressBookMaster
 * and, except for the Unicode switch, creates an access object from the caller's login string. It
 * then sets PopulateFieldLabels to false before making its one call. Only MxException is caught
 * and turned into success false with errMsg filled in; any other exception leaves the method
 * unhandled. The delete-reason and insert-news methods copy the client's object into a new
 * Valraria.Data object, call the library with it, and copy every field property back into the ref
 * parameter.
 */
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{    
    /// <summary>
    /// Returns true with ReturnValue set from the access object, and errMsg left null; returns
    /// false with errMsg filled only when an MxException is thrown.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessReadDefaultStartupFavoriteList(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        // The out parameter must be assigned on every path before return, so it is set to null up
        // front and replaced only in the catch block.
        errMsg = null;
        try
        {
            AddressBookMaster addressbookMaster = GetAddressBookMaster();
            // The access object is built per call from sLoginString, so every request carries its
            // own login and nothing is reused between calls here.
            AbEntryAccess abentryAccess = addressbookMaster.CreateAbEntryAccess(sLoginString);
            abentryAccess.PopulateFieldLabels = false;
            // The result is the list for the access object created from sLoginString. On
            // MxException ReturnValue keeps whatever the client sent in.
            ReturnValue = abentryAccess.ReadDefaultStartupFavoriteList();
        }
        catch (MxException mxException)
        {
            // The library's ErrorDetail and ErrorMessage are copied into the wire ErrorMessage,
            // since the exception itself is not returned to the client.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        // Stays true unless the catch block ran.
        return success;
    }
    /// <summary>
    /// Builds a Valraria.Data completion reason from the client's pReason, deletes it, then
    /// overwrites pReason with the library object's values and constraints. If the delete throws
    /// MxException, the copy-back is skipped and pReason returns as the client sent it.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessDeleteOpportunityCompletionReason(string sLoginString, ref OpportunityCompletionReason pReason, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressbookMaster = GetAddressBookMaster();
            OpportunityAccess opportunityAccess = addressbookMaster.CreateOpportunityAccess(sLoginString);
            opportunityAccess.PopulateFieldLabels = false;

            // A separate library object is filled from pReason rather than passing pReason itself.
            // The key and field values are moved over one by one below.
            Valraria.Data.OpportunityCompletionReason pReason1 = new Valraria.Data.OpportunityCompletionReason();
            // ResetKey runs only for a non-null, non-empty key. For example, a client sending Key
            // "" leaves pReason1 with whatever key a new object starts with.
            if (pReason.Key != null && pReason.Key.Length > 0)
                ((Valraria.Data.MxObject)pReason1).ResetKey(pReason.Key);
            // Fields are copied only when the new object reports them modifiable. A null
            // Name.Value keeps the new object's default, but the Tag is copied either way. Unlike
            // the news insert below, an empty string is copied here, because only null is tested.
            if (pReason1.Name.Modifiable)
            {
                if (pReason.Name.Value != null)
                    pReason1.Name.Value = pReason.Name.Value;
                ((Valraria.Data.MxField)pReason1.Name).Tag = pReason.Name.Tag;
            }
            // StatusId.Value is copied with no null or empty check, then its Tag.
            if (pReason1.StatusId.Modifiable) 
            {
                pReason1.StatusId.Value = pReason.StatusId.Value;
                ((Valraria.Data.MxField)pReason1.StatusId).Tag = pReason.StatusId.Tag;
            }
            // Gets the already populated pReason1. An MxException raised here jumps straight to
            // the catch, so none of the assignments back into pReason run.
            opportunityAccess.DeleteOpportunityCompletionReason(pReason1);
            // From here every property of Name, then StatusId, then the object key is taken from
            // pReason1. The client therefore gets back the library's character limits, option list
            // settings, mandatory and modifiable flags, field label and name, not the values it
            // sent.
            pReason.Name.MustBeUserOrGroupKey = pReason1.Name.MustBeUserOrGroupKey;
            pReason.Name.MustBeUserKey = pReason1.Name.MustBeUserKey;
            pReason.Name.MaximumCharacters = pReason1.Name.MaximumCharacters;
            pReason.Name.MinimumCharacters = pReason1.Name.MinimumCharacters;
            // Returns the value as it stands after the delete. When Name was not modifiable, this
            // is the new object's value, not the one the client sent.
            pReason.Name.Value = pReason1.Name.Value;
            pReason.Name.Key = ((Valraria.Data.MxField)pReason1.Name).Key;
            pReason.Name.OptionListDefined = ((Valraria.Data.MxField)pReason1.Name).OptionListDefined;
            pReason.Name.OptionListExclusive = ((Valraria.Data.MxField)pReason1.Name).OptionListExclusive;
            pReason.Name.Mandatory = ((Valraria.Data.MxField)pReason1.Name).Mandatory;
            pReason.Name.OptionListId = ((Valraria.Data.MxField)pReason1.Name).OptionListId;
            pReason.Name.ResourceId = ((Valraria.Data.MxField)pReason1.Name).ResourceId;
            pReason.Name.Modifiable = ((Valraria.Data.MxField)pReason1.Name).Modifiable;
            pReason.Name.FieldLabel = ((Valraria.Data.MxField)pReason1.Name).FieldLabel;
            pReason.Name.FieldName = ((Valraria.Data.MxField)pReason1.Name).FieldName;
            pReason.Name.Tag = ((Valraria.Data.MxField)pReason1.Name).Tag;
            // StatusId carries MaximumValue and MinimumValue bounds where Name carries character
            // limits and user or group key flags.
            pReason.StatusId.Value = pReason1.StatusId.Value;
            pReason.StatusId.MaximumValue = pReason1.StatusId.MaximumValue;
            pReason.StatusId.MinimumValue = pReason1.StatusId.MinimumValue;
            pReason.StatusId.Key = ((Valraria.Data.MxField)pReason1.StatusId).Key;
            pReason.StatusId.OptionListDefined = ((Valraria.Data.MxField)pReason1.StatusId).OptionListDefined;
            pReason.StatusId.OptionListExclusive = ((Valraria.Data.MxField)pReason1.StatusId).OptionListExclusive;
            pReason.StatusId.Mandatory = ((Valraria.Data.MxField)pReason1.StatusId).Mandatory;
            pReason.StatusId.OptionListId = ((Valraria.Data.MxField)pReason1.StatusId).OptionListId;
            pReason.StatusId.ResourceId = ((Valraria.Data.MxField)pReason1.StatusId).ResourceId;
            pReason.StatusId.Modifiable = ((Valraria.Data.MxField)pReason1.StatusId).Modifiable;
            pReason.StatusId.FieldLabel = ((Valraria.Data.MxField)pReason1.StatusId).FieldLabel;
            pReason.StatusId.FieldName = ((Valraria.Data.MxField)pReason1.StatusId).FieldName;
            pReason.StatusId.Tag = ((Valraria.Data.MxField)pReason1.StatusId).Tag;
            // The key comes last and is read from pReason1, so the response reflects the key set
            // by ResetKey or left by the delete.
            pReason.Key = ((Valraria.Data.MxObject)pReason1).Key;
        }
        catch (MxException mxException)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return success;
    }
    /// <summary>
    /// The only method here with no login string; it acts on the master object directly and creates
    /// no access object.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterForceUnicodeMode(out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressbookMaster = GetAddressBookMaster();
            // Any MxException from the mode switch is reported the same way as in the other
            // methods.
            addressbookMaster.ForceUnicodeMode();
        }
        catch (MxException mxException)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return success;
    }
    /// <summary>
    /// Deletes the address book entry named by sKey. sKey is passed through unchanged, with no
    /// check here for null or empty values.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressbookMaster = GetAddressBookMaster();
            AbEntryAccess abentryAccess = addressbookMaster.CreateAbEntryAccess(sLoginString);
            abentryAccess.PopulateFieldLabels = false;
            // Nothing is returned besides success and errMsg, so a client learns of a failed
            // delete only through an MxException.
            abentryAccess.Delete(sKey);
        }
        catch (MxException mxException)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return success;
    }
    /// <summary>
    /// Copies the client's news item into a new library object, inserts it, then overwrites every
    /// field property and the key of pNewsItem from the inserted object. The client's pNewsItem.Key
    /// is never read, so the key returned is whatever pNewsItem1 holds after Insert.
    /// </summary>
    [WebMethod]
    public bool NewsItemAccessInsert(string sLoginString, ref NewsItem pNewsItem, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressbookMaster = GetAddressBookMaster();
            Valraria.Data.NewsItemAccess newsitemAccess = addressbookMaster.CreateNewsItemAccess(sLoginString);
            newsitemAccess.PopulateFieldLabels = false;
            // A new library object is filled from pNewsItem; only fields it reports as modifiable
            // take the client's data.
            Valraria.Data.NewsItem pNewsItem1 = new Valraria.Data.NewsItem();
            if (pNewsItem1.Headline.Modifiable)
            {
                if (pNewsItem.Headline.Value != null && pNewsItem.Headline.Value != "")
                    pNewsItem1.Headline.Value = pNewsItem.Headline.Value;
                ((Valraria.Data.MxField)pNewsItem1.Headline).Tag = pNewsItem.Headline.Tag;
            }
            if (pNewsItem1.UserContext.Modifiable)
            {
                if (pNewsItem.UserContext.Value != null && pNewsItem.UserContext.Value != "")
                    pNewsItem1.UserContext.Value = pNewsItem.UserContext.Value;
                ((Valraria.Data.MxField)pNewsItem1.UserContext).Tag = pNewsItem.UserContext.Tag;
            }
            // LinkType and Importance values are copied with no null or empty check, unlike the
            // text fields.
            if (pNewsItem1.LinkType.Modifiable) 
            {
                pNewsItem1.LinkType.Value = pNewsItem.LinkType.Value;
                ((Valraria.Data.MxField)pNewsItem1.LinkType).Tag = pNewsItem.LinkType.Tag;
            }
            if (pNewsItem1.Importance.Modifiable) 
            {
                pNewsItem1.Importance.Value = pNewsItem.Importance.Value;
                ((Valraria.Data.MxField)pNewsItem1.Importance).Tag = pNewsItem.Importance.Tag;
            }
            if (pNewsItem1.ReleaseDate.Modifiable)
            {
                // ReleaseDate takes up to three inputs in the order time, date, then full value,
                // each skipped when null or empty. A client may send any subset; with all three
                // empty, only the Tag is copied.
                if (pNewsItem.ReleaseDate.TimeValue != null && pNewsItem.ReleaseDate.TimeValue != "")
                    pNewsItem1.ReleaseDate.TimeValue = pNewsItem.ReleaseDate.TimeValue;
                if (pNewsItem.ReleaseDate.DateValue != null && pNewsItem.ReleaseDate.DateValue != "")
                    pNewsItem1.ReleaseDate.DateValue = pNewsItem.ReleaseDate.DateValue;
                if (pNewsItem.ReleaseDate.Value != null && pNewsItem.ReleaseDate.Value != "")
                    pNewsItem1.ReleaseDate.Value = pNewsItem.ReleaseDate.Value;
                ((Valraria.Data.MxField)pNewsItem1.ReleaseDate).Tag = pNewsItem.ReleaseDate.Tag;
            }
            if (pNewsItem1.KeyWords.Modifiable)
            {
                if (pNewsItem.KeyWords.Value != null && pNewsItem.KeyWords.Value != "")
                    pNewsItem1.KeyWords.Value = pNewsItem.KeyWords.Value;
                ((Valraria.Data.MxField)pNewsItem1.KeyWords).Tag = pNewsItem.KeyWords.Tag;
            }
            if (pNewsItem1.Abstract.Modifiable)
            {
                if (pNewsItem.Abstract.Value != null && pNewsItem.Abstract.Value != "")
                    pNewsItem1.Abstract.Value = pNewsItem.Abstract.Value;
                ((Valraria.Data.MxField)pNewsItem1.Abstract).Tag = pNewsItem.Abstract.Tag;
            }
            if (pNewsItem1.StoryText.Modifiable)
            {
                if (pNewsItem.StoryText.Value != null && pNewsItem.StoryText.Value != "")
                    pNewsItem1.StoryText.Value = pNewsItem.StoryText.Value;
                ((Valraria.Data.MxField)pNewsItem1.StoryText).Tag = pNewsItem.StoryText.Tag;
            }
            // An MxException thrown by Insert skips all the copy-back lines, so pNewsItem returns
            // with its original values and key.
            newsitemAccess.Insert(pNewsItem1);
            // Unlike the delete method, each field's copy-back starts with Modifiable, so the
            // client learns which fields the library would accept on a later call.
            pNewsItem.Headline.Modifiable = ((Valraria.Data.MxField)pNewsItem1.Headline).Modifiable;
            pNewsItem.Headline.MustBeUserOrGroupKey = pNewsItem1.Headline.MustBeUserOrGroupKey;
            pNewsItem.Headline.MustBeUserKey = pNewsItem1.Headline.MustBeUserKey;
            pNewsItem.Headline.MaximumCharacters = pNewsItem1.Headline.MaximumCharacters;
            pNewsItem.Headline.MinimumCharacters = pNewsItem1.Headline.MinimumCharacters;
            pNewsItem.Headline.Value = pNewsItem1.Headline.Value;
            pNewsItem.Headline.Key = ((Valraria.Data.MxField)pNewsItem1.Headline).Key;
            pNewsItem.Headline.OptionListDefined = ((Valraria.Data.MxField)pNewsItem1.Headline).OptionListDefined;
            pNewsItem.Headline.OptionListExclusive = ((Valraria.Data.MxField)pNewsItem1.Headline).OptionListExclusive;
            pNewsItem.Headline.Mandatory = ((Valraria.Data.MxField)pNewsItem1.Headline).Mandatory;
            pNewsItem.Headline.OptionListId = ((Valraria.Data.MxField)pNewsItem1.Headline).OptionListId;
            pNewsItem.Headline.ResourceId = ((Valraria.Data.MxField)pNewsItem1.Headline).ResourceId;
            pNewsItem.Headline.FieldLabel = ((Valraria.Data.MxField)pNewsItem1.Headline).FieldLabel;
            pNewsItem.Headline.FieldName = ((Valraria.Data.MxField)pNewsItem1.Headline).FieldName;
            pNewsItem.Headline.Tag = ((Valraria.Data.MxField)pNewsItem1.Headline).Tag;
            pNewsItem.UserContext.Modifiable = ((Valraria.Data.MxField)pNewsItem1.UserContext).Modifiable;
            pNewsItem.UserContext.MustBeUserOrGroupKey = pNewsItem1.UserContext.MustBeUserOrGroupKey;
            pNewsItem.UserContext.MustBeUserKey = pNewsItem1.UserContext.MustBeUserKey;
            pNewsItem.UserContext.MaximumCharacters = pNewsItem1.UserContext.MaximumCharacters;
            pNewsItem.UserContext.MinimumCharacters = pNewsItem1.UserContext.MinimumCharacters;
            pNewsItem.UserContext.Value = pNewsItem1.UserContext.Value;
            pNewsItem.UserContext.Key = ((Valraria.Data.MxField)pNewsItem1.UserContext).Key;
            pNewsItem.UserContext.OptionListDefined = ((Valraria.Data.MxField)pNewsItem1.UserContext).OptionListDefined;
            pNewsItem.UserContext.OptionListExclusive = ((Valraria.Data.MxField)pNewsItem1.UserContext).OptionListExclusive;
            pNewsItem.UserContext.Mandatory = ((Valraria.Data.MxField)pNewsItem1.UserContext).Mandatory;
            pNewsItem.UserContext.OptionListId = ((Valraria.Data.MxField)pNewsItem1.UserContext).OptionListId;
            pNewsItem.UserContext.ResourceId = ((Valraria.Data.MxField)pNewsItem1.UserContext).ResourceId;
            pNewsItem.UserContext.FieldLabel = ((Valraria.Data.MxField)pNewsItem1.UserContext).FieldLabel;
            pNewsItem.UserContext.FieldName = ((Valraria.Data.MxField)pNewsItem1.UserContext).FieldName;
            pNewsItem.UserContext.Tag = ((Valraria.Data.MxField)pNewsItem1.UserContext).Tag;
            // LinkType and Importance return numeric-style MaximumValue and MinimumValue bounds
            // where the text fields return character limits.
            pNewsItem.LinkType.Modifiable = ((Valraria.Data.MxField)pNewsItem1.LinkType).Modifiable;
            pNewsItem.LinkType.Value = pNewsItem1.LinkType.Value;
            pNewsItem.LinkType.MaximumValue = pNewsItem1.LinkType.MaximumValue;
            pNewsItem.LinkType.MinimumValue = pNewsItem1.LinkType.MinimumValue;
            pNewsItem.LinkType.Key = ((Valraria.Data.MxField)pNewsItem1.LinkType).Key;
            pNewsItem.LinkType.OptionListDefined = ((Valraria.Data.MxField)pNewsItem1.LinkType).OptionListDefined;
            pNewsItem.LinkType.OptionListExclusive = ((Valraria.Data.MxField)pNewsItem1.LinkType).OptionListExclusive;
            pNewsItem.LinkType.Mandatory = ((Valraria.Data.MxField)pNewsItem1.LinkType).Mandatory;
            pNewsItem.LinkType.OptionListId = ((Valraria.Data.MxField)pNewsItem1.LinkType).OptionListId;
            pNewsItem.LinkType.ResourceId = ((Valraria.Data.MxField)pNewsItem1.LinkType).ResourceId;
            pNewsItem.LinkType.FieldLabel = ((Valraria.Data.MxField)pNewsItem1.LinkType).FieldLabel;
            pNewsItem.LinkType.FieldName = ((Valraria.Data.MxField)pNewsItem1.LinkType).FieldName;
            pNewsItem.LinkType.Tag = ((Valraria.Data.MxField)pNewsItem1.LinkType).Tag;
            pNewsItem.Importance.Modifiable = ((Valraria.Data.MxField)pNewsItem1.Importance).Modifiable;
            pNewsItem.Importance.Value = pNewsItem1.Importance.Value;
            pNewsItem.Importance.MaximumValue = pNewsItem1.Importance.MaximumValue;
            pNewsItem.Importance.MinimumValue = pNewsItem1.Importance.MinimumValue;
            pNewsItem.Importance.Key = ((Valraria.Data.MxField)pNewsItem1.Importance).Key;
            pNewsItem.Importance.OptionListDefined = ((Valraria.Data.MxField)pNewsItem1.Importance).OptionListDefined;
            pNewsItem.Importance.OptionListExclusive = ((Valraria.Data.MxField)pNewsItem1.Importance).OptionListExclusive;
            pNewsItem.Importance.Mandatory = ((Valraria.Data.MxField)pNewsItem1.Importance).Mandatory;
            pNewsItem.Importance.OptionListId = ((Valraria.Data.MxField)pNewsItem1.Importance).OptionListId;
            pNewsItem.Importance.ResourceId = ((Valraria.Data.MxField)pNewsItem1.Importance).ResourceId;
            pNewsItem.Importance.FieldLabel = ((Valraria.Data.MxField)pNewsItem1.Importance).FieldLabel;
            pNewsItem.Importance.FieldName = ((Valraria.Data.MxField)pNewsItem1.Importance).FieldName;
            pNewsItem.Importance.Tag = ((Valraria.Data.MxField)pNewsItem1.Importance).Tag;
            // ReleaseDate also returns NullPossible, plus the separate time, date and full value
            // after the insert.
            pNewsItem.ReleaseDate.Modifiable = ((Valraria.Data.MxField)pNewsItem1.ReleaseDate).Modifiable;
            pNewsItem.ReleaseDate.NullPossible = pNewsItem1.ReleaseDate.NullPossible;
            pNewsItem.ReleaseDate.TimeValue = pNewsItem1.ReleaseDate.TimeValue;
            pNewsItem.ReleaseDate.DateValue = pNewsItem1.ReleaseDate.DateValue;
            pNewsItem.ReleaseDate.Value = pNewsItem1.ReleaseDate.Value;
            // The pattern is read from the static MxDateTime.MxDateTimePattern, not from
            // pNewsItem1, so every response carries the same pattern whatever the item holds.
            pNewsItem.ReleaseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pNewsItem.ReleaseDate.Key = ((Valraria.Data.MxField)pNewsItem1.ReleaseDate).Key;
            pNewsItem.ReleaseDate.OptionListDefined = ((Valraria.Data.MxField)pNewsItem1.ReleaseDate).OptionListDefined;
            pNewsItem.ReleaseDate.OptionListExclusive = ((Valraria.Data.MxField)pNewsItem1.ReleaseDate).OptionListExclusive;
            pNewsItem.ReleaseDate.Mandatory = ((Valraria.Data.MxField)pNewsItem1.ReleaseDate).Mandatory;
            pNewsItem.ReleaseDate.OptionListId = ((Valraria.Data.MxField)pNewsItem1.ReleaseDate).OptionListId;
            pNewsItem.ReleaseDate.ResourceId = ((Valraria.Data.MxField)pNewsItem1.ReleaseDate).ResourceId;
            pNewsItem.ReleaseDate.FieldLabel = ((Valraria.Data.MxField)pNewsItem1.ReleaseDate).FieldLabel;
            pNewsItem.ReleaseDate.FieldName = ((Valraria.Data.MxField)pNewsItem1.ReleaseDate).FieldName;
            pNewsItem.ReleaseDate.Tag = ((Valraria.Data.MxField)pNewsItem1.ReleaseDate).Tag;
            pNewsItem.KeyWords.Modifiable = ((Valraria.Data.MxField)pNewsItem1.KeyWords).Modifiable;
            pNewsItem.KeyWords.MustBeUserOrGroupKey = pNewsItem1.KeyWords.MustBeUserOrGroupKey;
            pNewsItem.KeyWords.MustBeUserKey = pNewsItem1.KeyWords.MustBeUserKey;
            pNewsItem.KeyWords.MaximumCharacters = pNewsItem1.KeyWords.MaximumCharacters;
            pNewsItem.KeyWords.MinimumCharacters = pNewsItem1.KeyWords.MinimumCharacters;
            pNewsItem.KeyWords.Value = pNewsItem1.KeyWords.Value;
            pNewsItem.KeyWords.Key = ((Valraria.Data.MxField)pNewsItem1.KeyWords).Key;
            pNewsItem.KeyWords.OptionListDefined = ((Valraria.Data.MxField)pNewsItem1.KeyWords).OptionListDefined;
            pNewsItem.KeyWords.OptionListExclusive = ((Valraria.Data.MxField)pNewsItem1.KeyWords).OptionListExclusive;
            pNewsItem.KeyWords.Mandatory = ((Valraria.Data.MxField)pNewsItem1.KeyWords).Mandatory;
            pNewsItem.KeyWords.OptionListId = ((Valraria.Data.MxField)pNewsItem1.KeyWords).OptionListId;
            pNewsItem.KeyWords.ResourceId = ((Valraria.Data.MxField)pNewsItem1.KeyWords).ResourceId;
            pNewsItem.KeyWords.FieldLabel = ((Valraria.Data.MxField)pNewsItem1.KeyWords).FieldLabel;
            pNewsItem.KeyWords.FieldName = ((Valraria.Data.MxField)pNewsItem1.KeyWords).FieldName;
            pNewsItem.KeyWords.Tag = ((Valraria.Data.MxField)pNewsItem1.KeyWords).Tag;
            pNewsItem.Abstract.Modifiable = ((Valraria.Data.MxField)pNewsItem1.Abstract).Modifiable;
            pNewsItem.Abstract.MustBeUserOrGroupKey = pNewsItem1.Abstract.MustBeUserOrGroupKey;
            pNewsItem.Abstract.MustBeUserKey = pNewsItem1.Abstract.MustBeUserKey;
            pNewsItem.Abstract.MaximumCharacters = pNewsItem1.Abstract.MaximumCharacters;
            pNewsItem.Abstract.MinimumCharacters = pNewsItem1.Abstract.MinimumCharacters;
            pNewsItem.Abstract.Value = pNewsItem1.Abstract.Value;
            pNewsItem.Abstract.Key = ((Valraria.Data.MxField)pNewsItem1.Abstract).Key;
            pNewsItem.Abstract.OptionListDefined = ((Valraria.Data.MxField)pNewsItem1.Abstract).OptionListDefined;
            pNewsItem.Abstract.OptionListExclusive = ((Valraria.Data.MxField)pNewsItem1.Abstract).OptionListExclusive;
            pNewsItem.Abstract.Mandatory = ((Valraria.Data.MxField)pNewsItem1.Abstract).Mandatory;
            pNewsItem.Abstract.OptionListId = ((Valraria.Data.MxField)pNewsItem1.Abstract).OptionListId;
            pNewsItem.Abstract.ResourceId = ((Valraria.Data.MxField)pNewsItem1.Abstract).ResourceId;
            pNewsItem.Abstract.FieldLabel = ((Valraria.Data.MxField)pNewsItem1.Abstract).FieldLabel;
            pNewsItem.Abstract.FieldName = ((Valraria.Data.MxField)pNewsItem1.Abstract).FieldName;
            pNewsItem.Abstract.Tag = ((Valraria.Data.MxField)pNewsItem1.Abstract).Tag;
            pNewsItem.StoryText.Modifiable = ((Valraria.Data.MxField)pNewsItem1.StoryText).Modifiable;
            pNewsItem.StoryText.MustBeUserOrGroupKey = pNewsItem1.StoryText.MustBeUserOrGroupKey;
            pNewsItem.StoryText.MustBeUserKey = pNewsItem1.StoryText.MustBeUserKey;
            pNewsItem.StoryText.MaximumCharacters = pNewsItem1.StoryText.MaximumCharacters;
            pNewsItem.StoryText.MinimumCharacters = pNewsItem1.StoryText.MinimumCharacters;
            pNewsItem.StoryText.Value = pNewsItem1.StoryText.Value;
            pNewsItem.StoryText.Key = ((Valraria.Data.MxField)pNewsItem1.StoryText).Key;
            pNewsItem.StoryText.OptionListDefined = ((Valraria.Data.MxField)pNewsItem1.StoryText).OptionListDefined;
            pNewsItem.StoryText.OptionListExclusive = ((Valraria.Data.MxField)pNewsItem1.StoryText).OptionListExclusive;
            pNewsItem.StoryText.Mandatory = ((Valraria.Data.MxField)pNewsItem1.StoryText).Mandatory;
            pNewsItem.StoryText.OptionListId = ((Valraria.Data.MxField)pNewsItem1.StoryText).OptionListId;
            pNewsItem.StoryText.ResourceId = ((Valraria.Data.MxField)pNewsItem1.StoryText).ResourceId;
            pNewsItem.StoryText.FieldLabel = ((Valraria.Data.MxField)pNewsItem1.StoryText).FieldLabel;
            pNewsItem.StoryText.FieldName = ((Valraria.Data.MxField)pNewsItem1.StoryText).FieldName;
            pNewsItem.StoryText.Tag = ((Valraria.Data.MxField)pNewsItem1.StoryText).Tag;
            // The key is read after Insert, so the client gets the key held by the inserted
            // object.
            pNewsItem.Key = ((Valraria.Data.MxObject)pNewsItem1).Key;
        }
        catch (MxException mxException)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return success;
    }
    /// <summary>
    /// Passes sProduct and sCategory by ref straight into the library call. Whatever the call
    /// leaves in them is returned to the client; on MxException they keep whatever values they held
    /// when the exception was raised.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessReadProductAndCategory(string sLoginString, string sCSCaseKey, ref string sProduct, ref string sCategory, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressbookMaster = GetAddressBookMaster();
            CSCaseAccess cscaseAccess = addressbookMaster.CreateCSCaseAccess(sLoginString);
            cscaseAccess.PopulateFieldLabels = false;
            // No check is made on sCSCaseKey here; any rejection has to come from the library as
            // an MxException to be reported.
            cscaseAccess.ReadProductAndCategory(sCSCaseKey, ref sProduct, ref sCategory);
        }
        catch (MxException mxException)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return success;
    }
    /// <summary>
    /// Returns the user key reported by a case access object created from sLoginString. As with the
    /// favorite-list method, ReturnValue keeps the client's value when MxException is caught.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressbookMaster = GetAddressBookMaster();
            CSCaseAccess cscaseAccess = addressbookMaster.CreateCSCaseAccess(sLoginString);
            cscaseAccess.PopulateFieldLabels = false;
            // The key comes from the access object, so it depends on the login string used to
            // create it, not on any parameter of this method.
            ReturnValue = cscaseAccess.GetLoggedInUserKey();
        }
        catch (MxException mxException)
        {
            // Same mapping as the other methods: success false and the library's detail and
            // message placed in errMsg.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return success;
    }
}
