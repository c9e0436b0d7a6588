/*
 * Exposes three SOAP web methods on the partial web service class, and all three follow one
 * pattern. Each gets an AddressBookMaster, creates an access object from the caller's login
 * string, switches field-label population off, runs one data operation, and turns a
 * Valraria.Data.MxException into a false result plus an ErrorMessage. ArticleAccessInsert copies
 * the client's article into a fresh server-side Article, field by field and only where that field
 * is Modifiable. It then inserts the article together with a file name and a byte array, and
 * copies every field's value and metadata back into the ref parameter for the client. The other
 * two methods are thin wrappers that return one string through a ref parameter. Exception types
 * other than MxException are not caught and leave the method.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Add a System.Byte Array as the Data field of the article. If the method throws an exception, a Soap exception is thrown.
    /// </summary>
    /// <param name="sLoginString"> </param>
    /// <param name="sFilename">The complete name of the file including path and extension.</param>
    /// <param name="pArray">A byte array that represents the data to store for this article.</param>
    /// <param name="pArticle">The article to create.</param>
    /// <returns> </returns>
    [WebMethod]
    public bool ArticleAccessInsert(string sLoginString, ref Article pArticle, string sFilename, byte[] pArray, out ErrorMessage errMsg)
    {
        // The result starts as true. Only the MxException handler sets it to false, so any path
        // that completes the try block reports success.
        bool bReturnValue = true;
        // An out parameter must be assigned on every path before return. A null here is how the
        // client recognises success alongside the true result.
        errMsg = null;
        try
        {
            // The master is fetched on each call. The access object below is built from it
            // together with the caller's login string, so every operation in this request runs
            // under that login.
            Valraria.Data.AddressBookMaster objMaster = this.GetAddressBookMaster();

            // The access object is specific to articles and is bound to sLoginString. Insert
            // further down runs on it.
            Valraria.Data.ArticleAccess objAccess = objMaster.CreateArticleAccess(sLoginString);
            // this could be a setting in the web.config file, switch this to true if you return this to the client
            objAccess.PopulateFieldLabels = false;

            // A fresh Article is built rather than passing pArticle through. Each client value is
            // accepted only if the matching field on this new object reports Modifiable. A field
            // that is not modifiable keeps its default, whatever the client sent.
            Valraria.Data.Article objArticle = new Valraria.Data.Article();

            // RecordId is copied without any empty check, unlike the string fields below. Whatever
            // value the client sent, including a default, is taken whenever the field is
            // modifiable.
            if (objArticle.RecordId.Modifiable)
            {
                objArticle.RecordId.Value = pArticle.RecordId.Value;
                objArticle.RecordId.Tag = pArticle.RecordId.Tag;
            }

            if (objArticle.Creator.Modifiable)
            {
                // A null or empty client string skips the assignment, so the new object keeps its
                // own default Value. The Tag is still copied either way. For example, if
                // Creator.Value is "" and Tag is set, only the Tag reaches objArticle.
                if ((pArticle.Creator.Value != null) && (pArticle.Creator.Value != ""))
                {
                    objArticle.Creator.Value = pArticle.Creator.Value;
                }
                objArticle.Creator.Tag = pArticle.Creator.Tag;
            }

            // The date parts are copied independently in this order: TimeValue, then DateValue,
            // then Value. Each one is assigned only when non-empty, so a client may send just one
            // of the three and leave the rest at the new object's defaults.
            if (objArticle.CreationDate.Modifiable)
            {
                if ((pArticle.CreationDate.TimeValue != null) && (pArticle.CreationDate.TimeValue != ""))
                {
                    objArticle.CreationDate.TimeValue = pArticle.CreationDate.TimeValue;
                }
                if ((pArticle.CreationDate.DateValue != null) && (pArticle.CreationDate.DateValue != ""))
                {
                    objArticle.CreationDate.DateValue = pArticle.CreationDate.DateValue;
                }
                if ((pArticle.CreationDate.Value != null) && (pArticle.CreationDate.Value != ""))
                {
                    objArticle.CreationDate.Value = pArticle.CreationDate.Value;
                }
                objArticle.CreationDate.Tag = pArticle.CreationDate.Tag;
            }

            // Follows the same three-part, non-empty-only rule as CreationDate, in the same order.
            // The Tag is copied unconditionally once the field is modifiable.
            if (objArticle.LastModifyDate.Modifiable)
            {
                if ((pArticle.LastModifyDate.TimeValue != null) && (pArticle.LastModifyDate.TimeValue != ""))
                {
                    objArticle.LastModifyDate.TimeValue = pArticle.LastModifyDate.TimeValue;
                }
                if ((pArticle.LastModifyDate.DateValue != null) && (pArticle.LastModifyDate.DateValue != ""))
                {
                    objArticle.LastModifyDate.DateValue = pArticle.LastModifyDate.DateValue;
                }
                if ((pArticle.LastModifyDate.Value != null) && (pArticle.LastModifyDate.Value != ""))
                {
                    objArticle.LastModifyDate.Value = pArticle.LastModifyDate.Value;
                }
                objArticle.LastModifyDate.Tag = pArticle.LastModifyDate.Tag;
            }

            // Owner follows the string rule: an empty or null value keeps the default, and the Tag
            // is always copied when the field is modifiable.
            if (objArticle.Owner.Modifiable)
            {
                if ((pArticle.Owner.Value != null) && (pArticle.Owner.Value != ""))
                {
                    objArticle.Owner.Value = pArticle.Owner.Value;
                }
                objArticle.Owner.Tag = pArticle.Owner.Tag;
            }

            // Flag and Status, like RecordId, take the client's Value with no emptiness test
            // whenever the field is modifiable.
            if (objArticle.Flag.Modifiable)
            {
                objArticle.Flag.Value = pArticle.Flag.Value;
                objArticle.Flag.Tag = pArticle.Flag.Tag;
            }

            if (objArticle.Status.Modifiable)
            {
                objArticle.Status.Value = pArticle.Status.Value;
                objArticle.Status.Tag = pArticle.Status.Tag;
            }

            // Name uses the same non-empty guard as the other string fields.
            if (objArticle.Name.Modifiable)
            {
                if ((pArticle.Name.Value != null) && (pArticle.Name.Value != ""))
                {
                    objArticle.Name.Value = pArticle.Name.Value;
                }
                objArticle.Name.Tag = pArticle.Name.Tag;
            }

            // Extension is taken from the client object only. It is not derived from sFilename
            // here.
            if (objArticle.Extension.Modifiable)
            {
                if ((pArticle.Extension.Value != null) && (pArticle.Extension.Value != ""))
                {
                    objArticle.Extension.Value = pArticle.Extension.Value;
                }
                objArticle.Extension.Tag = pArticle.Extension.Tag;
            }

            // Description uses the non-empty guard. An empty description from the client leaves
            // the new object's default in place.
            if (objArticle.Description.Modifiable)
            {
                if ((pArticle.Description.Value != null) && (pArticle.Description.Value != ""))
                {
                    objArticle.Description.Value = pArticle.Description.Value;
                }
                objArticle.Description.Tag = pArticle.Description.Tag;
            }

            // KeyWords is a single string value and is copied under the same guard.
            if (objArticle.KeyWords.Modifiable)
            {
                if ((pArticle.KeyWords.Value != null) && (pArticle.KeyWords.Value != ""))
                {
                    objArticle.KeyWords.Value = pArticle.KeyWords.Value;
                }
                objArticle.KeyWords.Tag = pArticle.KeyWords.Tag;
            }

            // ArticleNumber is copied only when the client sent a non-empty value and the field is
            // modifiable.
            if (objArticle.ArticleNumber.Modifiable)
            {
                if ((pArticle.ArticleNumber.Value != null) && (pArticle.ArticleNumber.Value != ""))
                {
                    objArticle.ArticleNumber.Value = pArticle.ArticleNumber.Value;
                }
                objArticle.ArticleNumber.Tag = pArticle.ArticleNumber.Tag;
            }

            // Data is handled as a string field here with the same guard. The byte payload does
            // not go through this field; it is passed to Insert separately as pArray.
            if (objArticle.Data.Modifiable)
            {
                if ((pArticle.Data.Value != null) && (pArticle.Data.Value != ""))
                {
                    objArticle.Data.Value = pArticle.Data.Value;
                }
                objArticle.Data.Tag = pArticle.Data.Tag;
            }

            // Insert receives the assembled article, the file name and the byte array together. If
            // it throws an MxException, none of the copy-back below runs and pArticle still holds
            // the client's original values.
            objAccess.Insert(objArticle, sFilename, pArray);

            // From here on every field of objArticle is copied into the ref parameter: its value
            // plus its metadata, such as range or length limits, key, option-list settings,
            // Mandatory, Modifiable, labels and Tag. Values Insert leaves on objArticle, such as
            // the record id, reach the client only through these copies.
            pArticle.RecordId.Value = objArticle.RecordId.Value;
            pArticle.RecordId.MaximumValue = objArticle.RecordId.MaximumValue;
            pArticle.RecordId.MinimumValue = objArticle.RecordId.MinimumValue;
            pArticle.RecordId.Key = objArticle.RecordId.Key;
            pArticle.RecordId.OptionListDefined = objArticle.RecordId.OptionListDefined;
            pArticle.RecordId.OptionListExclusive = objArticle.RecordId.OptionListExclusive;
            pArticle.RecordId.Mandatory = objArticle.RecordId.Mandatory;
            pArticle.RecordId.OptionListId = objArticle.RecordId.OptionListId;
            pArticle.RecordId.ResourceId = objArticle.RecordId.ResourceId;
            pArticle.RecordId.Modifiable = objArticle.RecordId.Modifiable;
            pArticle.RecordId.FieldLabel = objArticle.RecordId.FieldLabel;
            pArticle.RecordId.FieldName = objArticle.RecordId.FieldName;
            pArticle.RecordId.Tag = objArticle.RecordId.Tag;
            // String fields carry character limits and the user/group key flags instead of the
            // numeric minimum and maximum used for RecordId.
            pArticle.Creator.MustBeUserOrGroupKey = objArticle.Creator.MustBeUserOrGroupKey;
            pArticle.Creator.MustBeUserKey = objArticle.Creator.MustBeUserKey;
            pArticle.Creator.MaximumCharacters = objArticle.Creator.MaximumCharacters;
            pArticle.Creator.MinimumCharacters = objArticle.Creator.MinimumCharacters;
            pArticle.Creator.Value = objArticle.Creator.Value;
            pArticle.Creator.Key = objArticle.Creator.Key;
            pArticle.Creator.OptionListDefined = objArticle.Creator.OptionListDefined;
            pArticle.Creator.OptionListExclusive = objArticle.Creator.OptionListExclusive;
            pArticle.Creator.Mandatory = objArticle.Creator.Mandatory;
            pArticle.Creator.OptionListId = objArticle.Creator.OptionListId;
            pArticle.Creator.ResourceId = objArticle.Creator.ResourceId;
            pArticle.Creator.Modifiable = objArticle.Creator.Modifiable;
            pArticle.Creator.FieldLabel = objArticle.Creator.FieldLabel;
            pArticle.Creator.FieldName = objArticle.Creator.FieldName;
            pArticle.Creator.Tag = objArticle.Creator.Tag;
            // Date fields carry NullPossible and the separate time and date parts. All three value
            // parts are copied back regardless of which ones the client supplied.
            pArticle.CreationDate.NullPossible = objArticle.CreationDate.NullPossible;
            pArticle.CreationDate.TimeValue = objArticle.CreationDate.TimeValue;
            pArticle.CreationDate.DateValue = objArticle.CreationDate.DateValue;
            pArticle.CreationDate.Value = objArticle.CreationDate.Value;
            // The pattern is read from the static MxDateTime.MxDateTimePattern, not from
            // objArticle. Both date fields therefore get the same pattern.
            pArticle.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pArticle.CreationDate.Key = objArticle.CreationDate.Key;
            pArticle.CreationDate.OptionListDefined = objArticle.CreationDate.OptionListDefined;
            pArticle.CreationDate.OptionListExclusive = objArticle.CreationDate.OptionListExclusive;
            pArticle.CreationDate.Mandatory = objArticle.CreationDate.Mandatory;
            pArticle.CreationDate.OptionListId = objArticle.CreationDate.OptionListId;
            pArticle.CreationDate.ResourceId = objArticle.CreationDate.ResourceId;
            pArticle.CreationDate.Modifiable = objArticle.CreationDate.Modifiable;
            pArticle.CreationDate.FieldLabel = objArticle.CreationDate.FieldLabel;
            pArticle.CreationDate.FieldName = objArticle.CreationDate.FieldName;
            pArticle.CreationDate.Tag = objArticle.CreationDate.Tag;
            // LastModifyDate is returned with the same set of members as CreationDate, including
            // the static pattern a few lines below.
            pArticle.LastModifyDate.NullPossible = objArticle.LastModifyDate.NullPossible;
            pArticle.LastModifyDate.TimeValue = objArticle.LastModifyDate.TimeValue;
            pArticle.LastModifyDate.DateValue = objArticle.LastModifyDate.DateValue;
            pArticle.LastModifyDate.Value = objArticle.LastModifyDate.Value;
            pArticle.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pArticle.LastModifyDate.Key = objArticle.LastModifyDate.Key;
            pArticle.LastModifyDate.OptionListDefined = objArticle.LastModifyDate.OptionListDefined;
            pArticle.LastModifyDate.OptionListExclusive = objArticle.LastModifyDate.OptionListExclusive;
            pArticle.LastModifyDate.Mandatory = objArticle.LastModifyDate.Mandatory;
            pArticle.LastModifyDate.OptionListId = objArticle.LastModifyDate.OptionListId;
            pArticle.LastModifyDate.ResourceId = objArticle.LastModifyDate.ResourceId;
            pArticle.LastModifyDate.Modifiable = objArticle.LastModifyDate.Modifiable;
            pArticle.LastModifyDate.FieldLabel = objArticle.LastModifyDate.FieldLabel;
            pArticle.LastModifyDate.FieldName = objArticle.LastModifyDate.FieldName;
            pArticle.LastModifyDate.Tag = objArticle.LastModifyDate.Tag;
            // Owner returns the same string metadata as Creator, including MustBeUserOrGroupKey
            // and MustBeUserKey.
            pArticle.Owner.MustBeUserOrGroupKey = objArticle.Owner.MustBeUserOrGroupKey;
            pArticle.Owner.MustBeUserKey = objArticle.Owner.MustBeUserKey;
            pArticle.Owner.MaximumCharacters = objArticle.Owner.MaximumCharacters;
            pArticle.Owner.MinimumCharacters = objArticle.Owner.MinimumCharacters;
            pArticle.Owner.Value = objArticle.Owner.Value;
            pArticle.Owner.Key = objArticle.Owner.Key;
            pArticle.Owner.OptionListDefined = objArticle.Owner.OptionListDefined;
            pArticle.Owner.OptionListExclusive = objArticle.Owner.OptionListExclusive;
            pArticle.Owner.Mandatory = objArticle.Owner.Mandatory;
            pArticle.Owner.OptionListId = objArticle.Owner.OptionListId;
            pArticle.Owner.ResourceId = objArticle.Owner.ResourceId;
            pArticle.Owner.Modifiable = objArticle.Owner.Modifiable;
            pArticle.Owner.FieldLabel = objArticle.Owner.FieldLabel;
            pArticle.Owner.FieldName = objArticle.Owner.FieldName;
            pArticle.Owner.Tag = objArticle.Owner.Tag;
            // Flag and Status are numeric-style fields, so MaximumValue and MinimumValue are
            // returned in place of character limits.
            pArticle.Flag.Value = objArticle.Flag.Value;
            pArticle.Flag.MaximumValue = objArticle.Flag.MaximumValue;
            pArticle.Flag.MinimumValue = objArticle.Flag.MinimumValue;
            pArticle.Flag.Key = objArticle.Flag.Key;
            pArticle.Flag.OptionListDefined = objArticle.Flag.OptionListDefined;
            pArticle.Flag.OptionListExclusive = objArticle.Flag.OptionListExclusive;
            pArticle.Flag.Mandatory = objArticle.Flag.Mandatory;
            pArticle.Flag.OptionListId = objArticle.Flag.OptionListId;
            pArticle.Flag.ResourceId = objArticle.Flag.ResourceId;
            pArticle.Flag.Modifiable = objArticle.Flag.Modifiable;
            pArticle.Flag.FieldLabel = objArticle.Flag.FieldLabel;
            pArticle.Flag.FieldName = objArticle.Flag.FieldName;
            pArticle.Flag.Tag = objArticle.Flag.Tag;
            pArticle.Status.Value = objArticle.Status.Value;
            pArticle.Status.MaximumValue = objArticle.Status.MaximumValue;
            pArticle.Status.MinimumValue = objArticle.Status.MinimumValue;
            pArticle.Status.Key = objArticle.Status.Key;
            pArticle.Status.OptionListDefined = objArticle.Status.OptionListDefined;
            pArticle.Status.OptionListExclusive = objArticle.Status.OptionListExclusive;
            pArticle.Status.Mandatory = objArticle.Status.Mandatory;
            pArticle.Status.OptionListId = objArticle.Status.OptionListId;
            pArticle.Status.ResourceId = objArticle.Status.ResourceId;
            pArticle.Status.Modifiable = objArticle.Status.Modifiable;
            pArticle.Status.FieldLabel = objArticle.Status.FieldLabel;
            pArticle.Status.FieldName = objArticle.Status.FieldName;
            pArticle.Status.Tag = objArticle.Status.Tag;
            // Name and the string fields after it all return the same fifteen members in the same
            // order.
            pArticle.Name.MustBeUserOrGroupKey = objArticle.Name.MustBeUserOrGroupKey;
            pArticle.Name.MustBeUserKey = objArticle.Name.MustBeUserKey;
            pArticle.Name.MaximumCharacters = objArticle.Name.MaximumCharacters;
            pArticle.Name.MinimumCharacters = objArticle.Name.MinimumCharacters;
            pArticle.Name.Value = objArticle.Name.Value;
            pArticle.Name.Key = objArticle.Name.Key;
            pArticle.Name.OptionListDefined = objArticle.Name.OptionListDefined;
            pArticle.Name.OptionListExclusive = objArticle.Name.OptionListExclusive;
            pArticle.Name.Mandatory = objArticle.Name.Mandatory;
            pArticle.Name.OptionListId = objArticle.Name.OptionListId;
            pArticle.Name.ResourceId = objArticle.Name.ResourceId;
            pArticle.Name.Modifiable = objArticle.Name.Modifiable;
            pArticle.Name.FieldLabel = objArticle.Name.FieldLabel;
            pArticle.Name.FieldName = objArticle.Name.FieldName;
            pArticle.Name.Tag = objArticle.Name.Tag;
            pArticle.Extension.MustBeUserOrGroupKey = objArticle.Extension.MustBeUserOrGroupKey;
            pArticle.Extension.MustBeUserKey = objArticle.Extension.MustBeUserKey;
            pArticle.Extension.MaximumCharacters = objArticle.Extension.MaximumCharacters;
            pArticle.Extension.MinimumCharacters = objArticle.Extension.MinimumCharacters;
            pArticle.Extension.Value = objArticle.Extension.Value;
            pArticle.Extension.Key = objArticle.Extension.Key;
            pArticle.Extension.OptionListDefined = objArticle.Extension.OptionListDefined;
            pArticle.Extension.OptionListExclusive = objArticle.Extension.OptionListExclusive;
            pArticle.Extension.Mandatory = objArticle.Extension.Mandatory;
            pArticle.Extension.OptionListId = objArticle.Extension.OptionListId;
            pArticle.Extension.ResourceId = objArticle.Extension.ResourceId;
            pArticle.Extension.Modifiable = objArticle.Extension.Modifiable;
            pArticle.Extension.FieldLabel = objArticle.Extension.FieldLabel;
            pArticle.Extension.FieldName = objArticle.Extension.FieldName;
            pArticle.Extension.Tag = objArticle.Extension.Tag;
            pArticle.Description.MustBeUserOrGroupKey = objArticle.Description.MustBeUserOrGroupKey;
            pArticle.Description.MustBeUserKey = objArticle.Description.MustBeUserKey;
            pArticle.Description.MaximumCharacters = objArticle.Description.MaximumCharacters;
            pArticle.Description.MinimumCharacters = objArticle.Description.MinimumCharacters;
            pArticle.Description.Value = objArticle.Description.Value;
            pArticle.Description.Key = objArticle.Description.Key;
            pArticle.Description.OptionListDefined = objArticle.Description.OptionListDefined;
            pArticle.Description.OptionListExclusive = objArticle.Description.OptionListExclusive;
            pArticle.Description.Mandatory = objArticle.Description.Mandatory;
            pArticle.Description.OptionListId = objArticle.Description.OptionListId;
            pArticle.Description.ResourceId = objArticle.Description.ResourceId;
            pArticle.Description.Modifiable = objArticle.Description.Modifiable;
            pArticle.Description.FieldLabel = objArticle.Description.FieldLabel;
            pArticle.Description.FieldName = objArticle.Description.FieldName;
            pArticle.Description.Tag = objArticle.Description.Tag;
            pArticle.KeyWords.MustBeUserOrGroupKey = objArticle.KeyWords.MustBeUserOrGroupKey;
            pArticle.KeyWords.MustBeUserKey = objArticle.KeyWords.MustBeUserKey;
            pArticle.KeyWords.MaximumCharacters = objArticle.KeyWords.MaximumCharacters;
            pArticle.KeyWords.MinimumCharacters = objArticle.KeyWords.MinimumCharacters;
            pArticle.KeyWords.Value = objArticle.KeyWords.Value;
            pArticle.KeyWords.Key = objArticle.KeyWords.Key;
            pArticle.KeyWords.OptionListDefined = objArticle.KeyWords.OptionListDefined;
            pArticle.KeyWords.OptionListExclusive = objArticle.KeyWords.OptionListExclusive;
            pArticle.KeyWords.Mandatory = objArticle.KeyWords.Mandatory;
            pArticle.KeyWords.OptionListId = objArticle.KeyWords.OptionListId;
            pArticle.KeyWords.ResourceId = objArticle.KeyWords.ResourceId;
            pArticle.KeyWords.Modifiable = objArticle.KeyWords.Modifiable;
            pArticle.KeyWords.FieldLabel = objArticle.KeyWords.FieldLabel;
            pArticle.KeyWords.FieldName = objArticle.KeyWords.FieldName;
            pArticle.KeyWords.Tag = objArticle.KeyWords.Tag;
            pArticle.ArticleNumber.MustBeUserOrGroupKey = objArticle.ArticleNumber.MustBeUserOrGroupKey;
            pArticle.ArticleNumber.MustBeUserKey = objArticle.ArticleNumber.MustBeUserKey;
            pArticle.ArticleNumber.MaximumCharacters = objArticle.ArticleNumber.MaximumCharacters;
            pArticle.ArticleNumber.MinimumCharacters = objArticle.ArticleNumber.MinimumCharacters;
            pArticle.ArticleNumber.Value = objArticle.ArticleNumber.Value;
            pArticle.ArticleNumber.Key = objArticle.ArticleNumber.Key;
            pArticle.ArticleNumber.OptionListDefined = objArticle.ArticleNumber.OptionListDefined;
            pArticle.ArticleNumber.OptionListExclusive = objArticle.ArticleNumber.OptionListExclusive;
            pArticle.ArticleNumber.Mandatory = objArticle.ArticleNumber.Mandatory;
            pArticle.ArticleNumber.OptionListId = objArticle.ArticleNumber.OptionListId;
            pArticle.ArticleNumber.ResourceId = objArticle.ArticleNumber.ResourceId;
            pArticle.ArticleNumber.Modifiable = objArticle.ArticleNumber.Modifiable;
            pArticle.ArticleNumber.FieldLabel = objArticle.ArticleNumber.FieldLabel;
            pArticle.ArticleNumber.FieldName = objArticle.ArticleNumber.FieldName;
            pArticle.ArticleNumber.Tag = objArticle.ArticleNumber.Tag;
            // Data.Value is returned like the other strings. The byte array is not sent back
            // through pArticle.
            pArticle.Data.MustBeUserOrGroupKey = objArticle.Data.MustBeUserOrGroupKey;
            pArticle.Data.MustBeUserKey = objArticle.Data.MustBeUserKey;
            pArticle.Data.MaximumCharacters = objArticle.Data.MaximumCharacters;
            pArticle.Data.MinimumCharacters = objArticle.Data.MinimumCharacters;
            pArticle.Data.Value = objArticle.Data.Value;
            pArticle.Data.Key = objArticle.Data.Key;
            pArticle.Data.OptionListDefined = objArticle.Data.OptionListDefined;
            pArticle.Data.OptionListExclusive = objArticle.Data.OptionListExclusive;
            pArticle.Data.Mandatory = objArticle.Data.Mandatory;
            pArticle.Data.OptionListId = objArticle.Data.OptionListId;
            pArticle.Data.ResourceId = objArticle.Data.ResourceId;
            pArticle.Data.Modifiable = objArticle.Data.Modifiable;
            pArticle.Data.FieldLabel = objArticle.Data.FieldLabel;
            pArticle.Data.FieldName = objArticle.Data.FieldName;
            pArticle.Data.Tag = objArticle.Data.Tag;
            // The article-level Key is copied last, separate from each field's own Key.
            pArticle.Key = objArticle.Key;
        }
        catch (Valraria.Data.MxException err)
        {
            // Only MxException reaches this handler. When it is thrown by Insert, the copy-back
            // above has not run.
            bReturnValue = false;
            // move the error message and detail to the Error Message Object
            errMsg = new ErrorMessage();
            // The exception's detail and message are moved into a new ErrorMessage. The client is
            // expected to check the bool result first and then read errMsg.
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        // On success this returns true with errMsg null; on an MxException it returns false with
        // errMsg filled in.
        return bReturnValue;
    }

    /// <summary>
    /// Returns the name of the logged in database server. If the method throws an exception, a Soap exception is thrown.
    /// </summary>
    /// <param name="sLoginString"> </param>
    /// <returns> </returns>
    [WebMethod]
    public bool AbEntryAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // The same success flag pattern as the insert method: true unless the MxException handler
        // runs.
        bool bReturnValue = true;
        // A null errMsg again marks success for the caller.
        errMsg = null;
        try
        {
            // A new master is obtained for this call; nothing is shared with the other web methods
            // here.
            Valraria.Data.AddressBookMaster objMaster = this.GetAddressBookMaster();

            // An AbEntryAccess is created for the caller's login; the server name is read through
            // it.
            Valraria.Data.AbEntryAccess objAccess = objMaster.CreateAbEntryAccess(sLoginString);
            // this could be a setting in the web.config file, switch this to true if you return this to the client
            objAccess.PopulateFieldLabels = false;

            // ReturnValue is a ref parameter, so if GetLoggedInDbServer throws an MxException the
            // assignment never happens. The caller then gets back the value it sent in.
            ReturnValue = objAccess.GetLoggedInDbServer();
        }
        catch (Valraria.Data.MxException err)
        {
            // Failure is reported through the bool and errMsg, not as a thrown fault.
            bReturnValue = false;
            // move the error message and detail to the Error Message Object
            errMsg = new ErrorMessage();
            // Only the detail and message are carried over from the exception to the client.
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        // A true result means ReturnValue holds the server name from the access object.
        return bReturnValue;
    }

    /// <summary>
    /// Returns the currency prefix for a currency key. This is the units displayed left of the value. If the method throws an exception, a Soap exception is thrown.
    /// </summary>
    /// <param name="sLoginString"> </param>
    /// <param name="sCurrencyKey">The currency key used for currency prefix determination.</param>
    /// <param name="ReturnValue">The currency prefix for the given currency key.</param>
    [WebMethod]
    public bool ActionPlanAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Success is the default; only the MxException path below changes it.
        bool bReturnValue = true;
        // The out parameter stays null unless an MxException is caught.
        errMsg = null;
        try
        {
            // The master is fetched on each request, the same way as in the other methods.
            Valraria.Data.AddressBookMaster objMaster = this.GetAddressBookMaster();

            // An ActionPlanAccess is bound to the caller's login string before the currency
            // lookup.
            Valraria.Data.ActionPlanAccess objAccess = objMaster.CreateActionPlanAccess(sLoginString);
            // this could be a setting in the web.config file, switch this to true if you return this to the client
            objAccess.PopulateFieldLabels = false;

            // sCurrencyKey is passed unchanged, with no check here. As with the other ref outputs,
            // ReturnValue keeps the caller's value if the read throws an MxException.
            ReturnValue = objAccess.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (Valraria.Data.MxException err)
        {
            // A failed lookup returns false rather than propagating the MxException.
            bReturnValue = false;
            // move the error message and detail to the Error Message Object
            errMsg = new ErrorMessage();
            // Detail and message are copied from the exception so the client can show or log them.
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        // A true result means ReturnValue holds the prefix returned by ReadCurrencyPrefix for the
        // given key.
        return bReturnValue;
    }
}
