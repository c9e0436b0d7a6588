/*
 * Two SOAP web methods that each turn the caller's login string into an access object obtained
 * from the address book master, then run one data operation through it. One method saves key-field
 * settings for cases. The other updates an article and sends the result back. Both report failure
 * the same way: a Valraria.Data.MxException is caught and turned into a false return plus a filled
 * ErrorMessage out parameter, while any other exception leaves the method uncaught. The article
 * update works in three stages: copy the caller's field values into a new Valraria.Data.Article,
 * call Update, then copy values and field metadata back into the ref parameter.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Saves the key-field list identified by sKeyFieldListKey through a case access object bound
    /// to sLoginString. The boolean result tells the client whether an MxException occurred, and
    /// errMsg carries its text when one did.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessSaveKeyFieldSettings(string sLoginString, string sKeyFieldListKey, out ErrorMessage errMsg) {
        // Starts as success; only the catch block below sets it to false, so it reports failure
        // only for MxException.
        bool result = true;
        // An out parameter must be assigned on every path; null here is what a successful call
        // returns to the client.
        errMsg = null;
        try {
            // The master and access object are created inside the try, so an MxException thrown
            // while creating them is reported through errMsg like one from the save itself.
            AddressBookMaster ABMaster = GetAddressBookMaster();
            CSCaseAccess caseAccess = ABMaster.CreateCSCaseAccess(sLoginString);
            // Set before SaveKeyFieldSettings runs, matching the order used in the article method
            // below.
            caseAccess.PopulateFieldLabels = false;
            caseAccess.SaveKeyFieldSettings(sKeyFieldListKey);
        }
        catch (Valraria.Data.MxException ex) {
            result = false;
            // A new ErrorMessage is built only here, so a non-null errMsg and a false result
            // always come together.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True unless the catch ran.
        return result;
    }

    /// <summary>
    /// Updates one article through an ArticleAccess bound to sLoginString. The caller's article is
    /// not passed to Update directly: its values are first copied field by field into a new
    /// Valraria.Data.Article. After Update succeeds, pArticle is overwritten with that object's
    /// state, so the client receives stored values, keys and field rules in the same parameter it
    /// sent.
    /// </summary>
    [WebMethod]
    public bool ArticleAccessUpdate(string sLoginString, ref Article pArticle, out ErrorMessage errMsg) {
        // Same result convention as the method above: true unless an MxException is caught.
        bool result = true;
        errMsg = null;
        try {
            // As above, creation happens inside the try so that its MxException also becomes an
            // errMsg.
            AddressBookMaster ABMaster = GetAddressBookMaster();
            ArticleAccess articleAccess = ABMaster.CreateArticleAccess(sLoginString);
            articleAccess.PopulateFieldLabels = false;

            // A fresh server-side article is the target of the copy. Its own field settings, not
            // those sent by the caller, decide which values are taken.
            Valraria.Data.Article Article = new Valraria.Data.Article();
            // The key is reset only when the caller sent a non-empty one. For a null or "" key
            // this call is skipped and the new object keeps the key it was constructed with.
            if (pArticle.Key != null && pArticle.Key.Length > 0) Article.ResetKey(pArticle.Key);
            // Every Modifiable check reads the new object, never pArticle, so a caller sending
            // Modifiable = true for a field does not make that field writable here. Within each
            // field, the Value copy and the Tag copy share one check.
            if (Article.RecordId.Modifiable) {
                // RecordId, Flag and Status values are copied without a null check, unlike the
                // string and date fields below.
                Article.RecordId.Value = pArticle.RecordId.Value;
                Article.RecordId.Tag = pArticle.RecordId.Tag;
            }
            if (Article.Creator.Modifiable) {
                // A null value from the caller leaves the new object's value as constructed, so
                // null means "not sent". The Tag is still copied even then.
                if (pArticle.Creator.Value != null) Article.Creator.Value = pArticle.Creator.Value;
                Article.Creator.Tag = pArticle.Creator.Tag;
            }
            if (Article.CreationDate.Modifiable) {
                // A date field has three parts. Each non-null part is assigned in turn, with Value
                // assigned last. For example, a caller sending only DateValue changes DateValue
                // and leaves TimeValue and Value as constructed.
                if (pArticle.CreationDate.TimeValue != null) Article.CreationDate.TimeValue = pArticle.CreationDate.TimeValue;
                if (pArticle.CreationDate.DateValue != null) Article.CreationDate.DateValue = pArticle.CreationDate.DateValue;
                if (pArticle.CreationDate.Value != null) Article.CreationDate.Value = pArticle.CreationDate.Value;
                // Tag is copied whether or not any date part was sent.
                Article.CreationDate.Tag = pArticle.CreationDate.Tag;
            }
            // Same three-part rule as CreationDate, applied to the last-modified date.
            if (Article.LastModifyDate.Modifiable) {
                if (pArticle.LastModifyDate.TimeValue != null) Article.LastModifyDate.TimeValue = pArticle.LastModifyDate.TimeValue;
                if (pArticle.LastModifyDate.DateValue != null) Article.LastModifyDate.DateValue = pArticle.LastModifyDate.DateValue;
                if (pArticle.LastModifyDate.Value != null) Article.LastModifyDate.Value = pArticle.LastModifyDate.Value;
                Article.LastModifyDate.Tag = pArticle.LastModifyDate.Tag;
            }
            // Owner follows the same null-guarded rule as Creator.
            if (Article.Owner.Modifiable) {
                if (pArticle.Owner.Value != null) Article.Owner.Value = pArticle.Owner.Value;
                Article.Owner.Tag = pArticle.Owner.Tag;
            }
            // Flag and Status are copied whole whenever the field is modifiable, so whatever value
            // the caller sent, including a default, replaces the constructed one.
            if (Article.Flag.Modifiable) {
                Article.Flag.Value = pArticle.Flag.Value;
                Article.Flag.Tag = pArticle.Flag.Tag;
            }
            if (Article.Status.Modifiable) {
                Article.Status.Value = pArticle.Status.Value;
                Article.Status.Tag = pArticle.Status.Tag;
            }
            // Name, Extension, Description, KeyWords, ArticleNumber and Data follow the same
            // pattern: the value is copied only when non-null, and Tag is copied always, both only
            // when the field is modifiable.
            if (Article.Name.Modifiable) {
                if (pArticle.Name.Value != null) Article.Name.Value = pArticle.Name.Value;
                Article.Name.Tag = pArticle.Name.Tag;
            }
            if (Article.Extension.Modifiable) {
                if (pArticle.Extension.Value != null) Article.Extension.Value = pArticle.Extension.Value;
                Article.Extension.Tag = pArticle.Extension.Tag;
            }
            if (Article.Description.Modifiable) {
                if (pArticle.Description.Value != null) Article.Description.Value = pArticle.Description.Value;
                Article.Description.Tag = pArticle.Description.Tag;
            }
            if (Article.KeyWords.Modifiable) {
                if (pArticle.KeyWords.Value != null) Article.KeyWords.Value = pArticle.KeyWords.Value;
                Article.KeyWords.Tag = pArticle.KeyWords.Tag;
            }
            if (Article.ArticleNumber.Modifiable) {
                if (pArticle.ArticleNumber.Value != null) Article.ArticleNumber.Value = pArticle.ArticleNumber.Value;
                Article.ArticleNumber.Tag = pArticle.ArticleNumber.Tag;
            }
            if (Article.Data.Modifiable) {
                if (pArticle.Data.Value != null) Article.Data.Value = pArticle.Data.Value;
                Article.Data.Tag = pArticle.Data.Tag;
            }
            // If Update throws an MxException, none of the copy-back below runs and pArticle keeps
            // the values the caller sent, with errMsg describing the failure.
            articleAccess.Update(Article);
            // From here on, each field of pArticle is overwritten from the updated object without
            // Modifiable or null checks. This includes its value, limits, option-list settings,
            // mandatory flag, labels, names and tag. Because pArticle is a ref parameter, these
            // become the article the client sees after the call.
            pArticle.RecordId.Modifiable = Article.RecordId.Modifiable;
            pArticle.RecordId.Value = Article.RecordId.Value;
            // Numeric fields return their allowed range as MaximumValue and MinimumValue.
            pArticle.RecordId.MaximumValue = Article.RecordId.MaximumValue;
            pArticle.RecordId.MinimumValue = Article.RecordId.MinimumValue;
            // Each field also carries its own Key, separate from the article's Key set at the end.
            pArticle.RecordId.Key = Article.RecordId.Key;
            pArticle.RecordId.OptionListDefined = Article.RecordId.OptionListDefined;
            pArticle.RecordId.OptionListExclusive = Article.RecordId.OptionListExclusive;
            pArticle.RecordId.Mandatory = Article.RecordId.Mandatory;
            pArticle.RecordId.OptionListId = Article.RecordId.OptionListId;
            pArticle.RecordId.ResourceId = Article.RecordId.ResourceId;
            pArticle.RecordId.FieldLabel = Article.RecordId.FieldLabel;
            pArticle.RecordId.FieldName = Article.RecordId.FieldName;
            pArticle.RecordId.Tag = Article.RecordId.Tag;
            // Text fields return character limits and the MustBeUserKey and MustBeUserOrGroupKey
            // settings instead of numeric ranges.
            pArticle.Creator.MustBeUserOrGroupKey = Article.Creator.MustBeUserOrGroupKey;
            pArticle.Creator.MustBeUserKey = Article.Creator.MustBeUserKey;
            pArticle.Creator.MaximumCharacters = Article.Creator.MaximumCharacters;
            pArticle.Creator.MinimumCharacters = Article.Creator.MinimumCharacters;
            // The value sent back can be the constructed default when the field was not modifiable
            // or the caller sent null, because the copy-in above skipped it.
            pArticle.Creator.Value = Article.Creator.Value;
            pArticle.Creator.Key = Article.Creator.Key;
            pArticle.Creator.OptionListDefined = Article.Creator.OptionListDefined;
            pArticle.Creator.OptionListExclusive = Article.Creator.OptionListExclusive;
            pArticle.Creator.Mandatory = Article.Creator.Mandatory;
            pArticle.Creator.OptionListId = Article.Creator.OptionListId;
            pArticle.Creator.ResourceId = Article.Creator.ResourceId;
            pArticle.Creator.Modifiable = Article.Creator.Modifiable;
            pArticle.Creator.FieldLabel = Article.Creator.FieldLabel;
            pArticle.Creator.FieldName = Article.Creator.FieldName;
            pArticle.Creator.Tag = Article.Creator.Tag;
            // Modifiable is returned per field. A client can read it to know which fields the next
            // update will take, because the copy-in checks this same kind of flag.
            pArticle.CreationDate.Modifiable = Article.CreationDate.Modifiable;
            // Date fields also return NullPossible and all three value parts, with Value again
            // last.
            pArticle.CreationDate.NullPossible = Article.CreationDate.NullPossible;
            pArticle.CreationDate.TimeValue = Article.CreationDate.TimeValue;
            pArticle.CreationDate.DateValue = Article.CreationDate.DateValue;
            pArticle.CreationDate.Value = Article.CreationDate.Value;
            // The pattern comes from a static member of MxDateTime, not from the article, so both
            // date fields send back the same pattern.
            pArticle.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pArticle.CreationDate.Key = Article.CreationDate.Key;
            pArticle.CreationDate.OptionListDefined = Article.CreationDate.OptionListDefined;
            pArticle.CreationDate.OptionListExclusive = Article.CreationDate.OptionListExclusive;
            pArticle.CreationDate.Mandatory = Article.CreationDate.Mandatory;
            pArticle.CreationDate.OptionListId = Article.CreationDate.OptionListId;
            pArticle.CreationDate.ResourceId = Article.CreationDate.ResourceId;
            pArticle.CreationDate.FieldLabel = Article.CreationDate.FieldLabel;
            pArticle.CreationDate.FieldName = Article.CreationDate.FieldName;
            pArticle.CreationDate.Tag = Article.CreationDate.Tag;
            // LastModifyDate is returned the same way as CreationDate, including the shared static
            // pattern.
            pArticle.LastModifyDate.Modifiable = Article.LastModifyDate.Modifiable;
            pArticle.LastModifyDate.NullPossible = Article.LastModifyDate.NullPossible;
            pArticle.LastModifyDate.TimeValue = Article.LastModifyDate.TimeValue;
            pArticle.LastModifyDate.DateValue = Article.LastModifyDate.DateValue;
            pArticle.LastModifyDate.Value = Article.LastModifyDate.Value;
            pArticle.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pArticle.LastModifyDate.Key = Article.LastModifyDate.Key;
            pArticle.LastModifyDate.OptionListDefined = Article.LastModifyDate.OptionListDefined;
            pArticle.LastModifyDate.OptionListExclusive = Article.LastModifyDate.OptionListExclusive;
            pArticle.LastModifyDate.Mandatory = Article.LastModifyDate.Mandatory;
            pArticle.LastModifyDate.OptionListId = Article.LastModifyDate.OptionListId;
            pArticle.LastModifyDate.ResourceId = Article.LastModifyDate.ResourceId;
            pArticle.LastModifyDate.FieldLabel = Article.LastModifyDate.FieldLabel;
            pArticle.LastModifyDate.FieldName = Article.LastModifyDate.FieldName;
            pArticle.LastModifyDate.Tag = Article.LastModifyDate.Tag;
            // Owner is returned with the same set of text-field properties as Creator.
            pArticle.Owner.MustBeUserOrGroupKey = Article.Owner.MustBeUserOrGroupKey;
            pArticle.Owner.MustBeUserKey = Article.Owner.MustBeUserKey;
            pArticle.Owner.MaximumCharacters = Article.Owner.MaximumCharacters;
            pArticle.Owner.MinimumCharacters = Article.Owner.MinimumCharacters;
            pArticle.Owner.Value = Article.Owner.Value;
            pArticle.Owner.Key = Article.Owner.Key;
            pArticle.Owner.OptionListDefined = Article.Owner.OptionListDefined;
            pArticle.Owner.OptionListExclusive = Article.Owner.OptionListExclusive;
            pArticle.Owner.Mandatory = Article.Owner.Mandatory;
            pArticle.Owner.OptionListId = Article.Owner.OptionListId;
            pArticle.Owner.ResourceId = Article.Owner.ResourceId;
            pArticle.Owner.Modifiable = Article.Owner.Modifiable;
            pArticle.Owner.FieldLabel = Article.Owner.FieldLabel;
            pArticle.Owner.FieldName = Article.Owner.FieldName;
            pArticle.Owner.Tag = Article.Owner.Tag;
            // Flag and Status are returned with the same numeric-field properties as RecordId.
            pArticle.Flag.Modifiable = Article.Flag.Modifiable;
            pArticle.Flag.Value = Article.Flag.Value;
            pArticle.Flag.MaximumValue = Article.Flag.MaximumValue;
            pArticle.Flag.MinimumValue = Article.Flag.MinimumValue;
            pArticle.Flag.Key = Article.Flag.Key;
            pArticle.Flag.OptionListDefined = Article.Flag.OptionListDefined;
            pArticle.Flag.OptionListExclusive = Article.Flag.OptionListExclusive;
            pArticle.Flag.Mandatory = Article.Flag.Mandatory;
            pArticle.Flag.OptionListId = Article.Flag.OptionListId;
            pArticle.Flag.ResourceId = Article.Flag.ResourceId;
            pArticle.Flag.FieldLabel = Article.Flag.FieldLabel;
            pArticle.Flag.FieldName = Article.Flag.FieldName;
            pArticle.Flag.Tag = Article.Flag.Tag;
            pArticle.Status.Modifiable = Article.Status.Modifiable;
            pArticle.Status.Value = Article.Status.Value;
            pArticle.Status.MaximumValue = Article.Status.MaximumValue;
            pArticle.Status.MinimumValue = Article.Status.MinimumValue;
            pArticle.Status.Key = Article.Status.Key;
            pArticle.Status.OptionListDefined = Article.Status.OptionListDefined;
            pArticle.Status.OptionListExclusive = Article.Status.OptionListExclusive;
            pArticle.Status.Mandatory = Article.Status.Mandatory;
            pArticle.Status.OptionListId = Article.Status.OptionListId;
            pArticle.Status.ResourceId = Article.Status.ResourceId;
            pArticle.Status.FieldLabel = Article.Status.FieldLabel;
            pArticle.Status.FieldName = Article.Status.FieldName;
            pArticle.Status.Tag = Article.Status.Tag;
            // Name and the text fields after it return the same set of properties as Creator and
            // Owner. A new property added to these field types has to be added to each block here
            // to reach the client.
            pArticle.Name.MustBeUserOrGroupKey = Article.Name.MustBeUserOrGroupKey;
            pArticle.Name.MustBeUserKey = Article.Name.MustBeUserKey;
            pArticle.Name.MaximumCharacters = Article.Name.MaximumCharacters;
            pArticle.Name.MinimumCharacters = Article.Name.MinimumCharacters;
            pArticle.Name.Value = Article.Name.Value;
            pArticle.Name.Key = Article.Name.Key;
            pArticle.Name.OptionListDefined = Article.Name.OptionListDefined;
            pArticle.Name.OptionListExclusive = Article.Name.OptionListExclusive;
            pArticle.Name.Mandatory = Article.Name.Mandatory;
            pArticle.Name.OptionListId = Article.Name.OptionListId;
            pArticle.Name.ResourceId = Article.Name.ResourceId;
            pArticle.Name.Modifiable = Article.Name.Modifiable;
            pArticle.Name.FieldLabel = Article.Name.FieldLabel;
            pArticle.Name.FieldName = Article.Name.FieldName;
            pArticle.Name.Tag = Article.Name.Tag;
            pArticle.Extension.MustBeUserOrGroupKey = Article.Extension.MustBeUserOrGroupKey;
            pArticle.Extension.MustBeUserKey = Article.Extension.MustBeUserKey;
            pArticle.Extension.MaximumCharacters = Article.Extension.MaximumCharacters;
            pArticle.Extension.MinimumCharacters = Article.Extension.MinimumCharacters;
            pArticle.Extension.Value = Article.Extension.Value;
            pArticle.Extension.Key = Article.Extension.Key;
            pArticle.Extension.OptionListDefined = Article.Extension.OptionListDefined;
            pArticle.Extension.OptionListExclusive = Article.Extension.OptionListExclusive;
            pArticle.Extension.Mandatory = Article.Extension.Mandatory;
            pArticle.Extension.OptionListId = Article.Extension.OptionListId;
            pArticle.Extension.ResourceId = Article.Extension.ResourceId;
            pArticle.Extension.Modifiable = Article.Extension.Modifiable;
            pArticle.Extension.FieldLabel = Article.Extension.FieldLabel;
            pArticle.Extension.FieldName = Article.Extension.FieldName;
            pArticle.Extension.Tag = Article.Extension.Tag;
            pArticle.Description.MustBeUserOrGroupKey = Article.Description.MustBeUserOrGroupKey;
            pArticle.Description.MustBeUserKey = Article.Description.MustBeUserKey;
            pArticle.Description.MaximumCharacters = Article.Description.MaximumCharacters;
            pArticle.Description.MinimumCharacters = Article.Description.MinimumCharacters;
            pArticle.Description.Value = Article.Description.Value;
            pArticle.Description.Key = Article.Description.Key;
            pArticle.Description.OptionListDefined = Article.Description.OptionListDefined;
            pArticle.Description.OptionListExclusive = Article.Description.OptionListExclusive;
            pArticle.Description.Mandatory = Article.Description.Mandatory;
            pArticle.Description.OptionListId = Article.Description.OptionListId;
            pArticle.Description.ResourceId = Article.Description.ResourceId;
            pArticle.Description.Modifiable = Article.Description.Modifiable;
            pArticle.Description.FieldLabel = Article.Description.FieldLabel;
            pArticle.Description.FieldName = Article.Description.FieldName;
            pArticle.Description.Tag = Article.Description.Tag;
            pArticle.KeyWords.MustBeUserOrGroupKey = Article.KeyWords.MustBeUserOrGroupKey;
            pArticle.KeyWords.MustBeUserKey = Article.KeyWords.MustBeUserKey;
            pArticle.KeyWords.MaximumCharacters = Article.KeyWords.MaximumCharacters;
            pArticle.KeyWords.MinimumCharacters = Article.KeyWords.MinimumCharacters;
            pArticle.KeyWords.Value = Article.KeyWords.Value;
            pArticle.KeyWords.Key = Article.KeyWords.Key;
            pArticle.KeyWords.OptionListDefined = Article.KeyWords.OptionListDefined;
            pArticle.KeyWords.OptionListExclusive = Article.KeyWords.OptionListExclusive;
            pArticle.KeyWords.Mandatory = Article.KeyWords.Mandatory;
            pArticle.KeyWords.OptionListId = Article.KeyWords.OptionListId;
            pArticle.KeyWords.ResourceId = Article.KeyWords.ResourceId;
            pArticle.KeyWords.Modifiable = Article.KeyWords.Modifiable;
            pArticle.KeyWords.FieldLabel = Article.KeyWords.FieldLabel;
            pArticle.KeyWords.FieldName = Article.KeyWords.FieldName;
            pArticle.KeyWords.Tag = Article.KeyWords.Tag;
            pArticle.ArticleNumber.MustBeUserOrGroupKey = Article.ArticleNumber.MustBeUserOrGroupKey;
            pArticle.ArticleNumber.MustBeUserKey = Article.ArticleNumber.MustBeUserKey;
            pArticle.ArticleNumber.MaximumCharacters = Article.ArticleNumber.MaximumCharacters;
            pArticle.ArticleNumber.MinimumCharacters = Article.ArticleNumber.MinimumCharacters;
            pArticle.ArticleNumber.Value = Article.ArticleNumber.Value;
            pArticle.ArticleNumber.Key = Article.ArticleNumber.Key;
            pArticle.ArticleNumber.OptionListDefined = Article.ArticleNumber.OptionListDefined;
            pArticle.ArticleNumber.OptionListExclusive = Article.ArticleNumber.OptionListExclusive;
            pArticle.ArticleNumber.Mandatory = Article.ArticleNumber.Mandatory;
            pArticle.ArticleNumber.OptionListId = Article.ArticleNumber.OptionListId;
            pArticle.ArticleNumber.ResourceId = Article.ArticleNumber.ResourceId;
            pArticle.ArticleNumber.Modifiable = Article.ArticleNumber.Modifiable;
            pArticle.ArticleNumber.FieldLabel = Article.ArticleNumber.FieldLabel;
            pArticle.ArticleNumber.FieldName = Article.ArticleNumber.FieldName;
            pArticle.ArticleNumber.Tag = Article.ArticleNumber.Tag;
            // Data is the last field block; its properties mirror the other text fields.
            pArticle.Data.MustBeUserOrGroupKey = Article.Data.MustBeUserOrGroupKey;
            pArticle.Data.MustBeUserKey = Article.Data.MustBeUserKey;
            pArticle.Data.MaximumCharacters = Article.Data.MaximumCharacters;
            pArticle.Data.MinimumCharacters = Article.Data.MinimumCharacters;
            pArticle.Data.Value = Article.Data.Value;
            pArticle.Data.Key = Article.Data.Key;
            pArticle.Data.OptionListDefined = Article.Data.OptionListDefined;
            pArticle.Data.OptionListExclusive = Article.Data.OptionListExclusive;
            pArticle.Data.Mandatory = Article.Data.Mandatory;
            pArticle.Data.OptionListId = Article.Data.OptionListId;
            pArticle.Data.ResourceId = Article.Data.ResourceId;
            pArticle.Data.Modifiable = Article.Data.Modifiable;
            pArticle.Data.FieldLabel = Article.Data.FieldLabel;
            pArticle.Data.FieldName = Article.Data.FieldName;
            pArticle.Data.Tag = Article.Data.Tag;
            // The article key is copied last. A client that sent no key therefore gets back
            // whatever key the object holds after Update, instead of the empty value it sent.
            pArticle.Key = Article.Key;
        }
        catch (Valraria.Data.MxException ex) {
            result = false;
            // errMsg is created only on this path, so a successful update always returns it as
            // null.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True only when the whole copy-in, update and copy-back sequence completed without an
        // MxException.
        return result;
    }
}
