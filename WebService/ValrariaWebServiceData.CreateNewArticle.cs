/*
 * Builds a new article for a caller of the web service and returns it through an out parameter,
 * along with a success flag and, on failure, an error message. The single web method creates a
 * Valraria.Data.Article, whose constructor supplies the starting values. It then copies that
 * object's field groups, property by property, into the Article that is returned. Numeric fields
 * carry a value and range, text fields carry character limits and user or group key rules, and
 * date fields carry date, time and format pattern. All groups share the same descriptive
 * properties, such as key, label, option list settings and the mandatory and modifiable flags. A
 * failure raised as MxException is turned into an ErrorMessage instead of leaving the method as an
 * exception.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

    public partial class ValrariaWebServiceData : System.Web.Services.WebService
    {
        /// <summary>
        /// Exposed as a web method, so the bool return value and both out parameters travel back to
        /// the client in the response. The caller reads the bool first. True means NewArticle holds
        /// the copied template and errMsg is null. False means errMsg describes the MxException,
        /// and NewArticle may be null or only partly filled.
        /// </summary>
        [WebMethod]
        public bool CreateNewArticle(out Article NewArticle, out ErrorMessage errMsg)
        {
            // Starts as success; only the MxException handler turns it to false, so a run that
            // copies every property without throwing reports true.
            bool result = true;
            // C# requires both out parameters to be assigned on every path that returns, including
            // the catch path, so they are set to null before anything can throw.
            NewArticle = null;
            errMsg = null;
            try
            {
                // The template whose constructor decides the initial values and field metadata.
                // The method takes no input from the caller, so the result depends only on what
                // that constructor sets.
                Valraria.Data.Article sourceArticle = new Valraria.Data.Article();
                // Assigned to the out parameter before copying starts. If an MxException is raised
                // part way through, the caller receives this object with only the fields copied up
                // to that point. If the exception comes from the constructor on the line above,
                // NewArticle stays null. Every field group accessed below must be non-null after
                // construction. Otherwise the first assignment to it throws a
                // NullReferenceException, which the catch below does not handle, so it leaves the
                // method as an exception.
                NewArticle = new Article();

                // RecordId is copied as a numeric field: its value plus the MaximumValue and
                // MinimumValue bounds, then the descriptive properties that every group below also
                // copies (Key, option list settings, Mandatory, OptionListId, ResourceId,
                // Modifiable, label, name and Tag). Adding a property to these fields means adding
                // one line to each group that has it.
                NewArticle.RecordId.Value = sourceArticle.RecordId.Value;
                NewArticle.RecordId.MaximumValue = sourceArticle.RecordId.MaximumValue;
                NewArticle.RecordId.MinimumValue = sourceArticle.RecordId.MinimumValue;
                NewArticle.RecordId.Key = sourceArticle.RecordId.Key;
                NewArticle.RecordId.OptionListDefined = sourceArticle.RecordId.OptionListDefined;
                NewArticle.RecordId.OptionListExclusive = sourceArticle.RecordId.OptionListExclusive;
                NewArticle.RecordId.Mandatory = sourceArticle.RecordId.Mandatory;
                NewArticle.RecordId.OptionListId = sourceArticle.RecordId.OptionListId;
                NewArticle.RecordId.ResourceId = sourceArticle.RecordId.ResourceId;
                NewArticle.RecordId.Modifiable = sourceArticle.RecordId.Modifiable;
                NewArticle.RecordId.FieldLabel = sourceArticle.RecordId.FieldLabel;
                NewArticle.RecordId.FieldName = sourceArticle.RecordId.FieldName;
                NewArticle.RecordId.Tag = sourceArticle.RecordId.Tag;

                // Creator uses the text field shape. The rules on whether the value must be a user
                // key or a user or group key, and the character limits, come first, followed by
                // the value and the shared descriptive properties.
                NewArticle.Creator.MustBeUserOrGroupKey = sourceArticle.Creator.MustBeUserOrGroupKey;
                NewArticle.Creator.MustBeUserKey = sourceArticle.Creator.MustBeUserKey;
                NewArticle.Creator.MaximumCharacters = sourceArticle.Creator.MaximumCharacters;
                NewArticle.Creator.MinimumCharacters = sourceArticle.Creator.MinimumCharacters;
                NewArticle.Creator.Value = sourceArticle.Creator.Value;
                NewArticle.Creator.Key = sourceArticle.Creator.Key;
                NewArticle.Creator.OptionListDefined = sourceArticle.Creator.OptionListDefined;
                NewArticle.Creator.OptionListExclusive = sourceArticle.Creator.OptionListExclusive;
                NewArticle.Creator.Mandatory = sourceArticle.Creator.Mandatory;
                NewArticle.Creator.OptionListId = sourceArticle.Creator.OptionListId;
                NewArticle.Creator.ResourceId = sourceArticle.Creator.ResourceId;
                NewArticle.Creator.Modifiable = sourceArticle.Creator.Modifiable;
                NewArticle.Creator.FieldLabel = sourceArticle.Creator.FieldLabel;
                NewArticle.Creator.FieldName = sourceArticle.Creator.FieldName;
                NewArticle.Creator.Tag = sourceArticle.Creator.Tag;

                // CreationDate uses the date shape: NullPossible, separate time and date parts,
                // and the combined Value are all copied from the template.
                NewArticle.CreationDate.NullPossible = sourceArticle.CreationDate.NullPossible;
                NewArticle.CreationDate.TimeValue = sourceArticle.CreationDate.TimeValue;
                NewArticle.CreationDate.DateValue = sourceArticle.CreationDate.DateValue;
                NewArticle.CreationDate.Value = sourceArticle.CreationDate.Value;
                // The format pattern is not taken from the template's field but from the static
                // MxDateTime.MxDateTimePattern, so each returned date field carries that one
                // pattern whatever the template field holds.
                NewArticle.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                NewArticle.CreationDate.Key = sourceArticle.CreationDate.Key;
                NewArticle.CreationDate.OptionListDefined = sourceArticle.CreationDate.OptionListDefined;
                NewArticle.CreationDate.OptionListExclusive = sourceArticle.CreationDate.OptionListExclusive;
                NewArticle.CreationDate.Mandatory = sourceArticle.CreationDate.Mandatory;
                NewArticle.CreationDate.OptionListId = sourceArticle.CreationDate.OptionListId;
                NewArticle.CreationDate.ResourceId = sourceArticle.CreationDate.ResourceId;
                NewArticle.CreationDate.Modifiable = sourceArticle.CreationDate.Modifiable;
                NewArticle.CreationDate.FieldLabel = sourceArticle.CreationDate.FieldLabel;
                NewArticle.CreationDate.FieldName = sourceArticle.CreationDate.FieldName;
                NewArticle.CreationDate.Tag = sourceArticle.CreationDate.Tag;

                // LastModifyDate repeats the CreationDate sequence property for property, so both
                // date fields of the returned article carry the same kinds of settings.
                NewArticle.LastModifyDate.NullPossible = sourceArticle.LastModifyDate.NullPossible;
                NewArticle.LastModifyDate.TimeValue = sourceArticle.LastModifyDate.TimeValue;
                NewArticle.LastModifyDate.DateValue = sourceArticle.LastModifyDate.DateValue;
                NewArticle.LastModifyDate.Value = sourceArticle.LastModifyDate.Value;
                // Same static pattern as for CreationDate.
                NewArticle.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                NewArticle.LastModifyDate.Key = sourceArticle.LastModifyDate.Key;
                NewArticle.LastModifyDate.OptionListDefined = sourceArticle.LastModifyDate.OptionListDefined;
                NewArticle.LastModifyDate.OptionListExclusive = sourceArticle.LastModifyDate.OptionListExclusive;
                NewArticle.LastModifyDate.Mandatory = sourceArticle.LastModifyDate.Mandatory;
                NewArticle.LastModifyDate.OptionListId = sourceArticle.LastModifyDate.OptionListId;
                NewArticle.LastModifyDate.ResourceId = sourceArticle.LastModifyDate.ResourceId;
                NewArticle.LastModifyDate.Modifiable = sourceArticle.LastModifyDate.Modifiable;
                NewArticle.LastModifyDate.FieldLabel = sourceArticle.LastModifyDate.FieldLabel;
                NewArticle.LastModifyDate.FieldName = sourceArticle.LastModifyDate.FieldName;
                NewArticle.LastModifyDate.Tag = sourceArticle.LastModifyDate.Tag;

                // Owner follows the same text field sequence as Creator, including the user or
                // group key rules.
                NewArticle.Owner.MustBeUserOrGroupKey = sourceArticle.Owner.MustBeUserOrGroupKey;
                NewArticle.Owner.MustBeUserKey = sourceArticle.Owner.MustBeUserKey;
                NewArticle.Owner.MaximumCharacters = sourceArticle.Owner.MaximumCharacters;
                NewArticle.Owner.MinimumCharacters = sourceArticle.Owner.MinimumCharacters;
                NewArticle.Owner.Value = sourceArticle.Owner.Value;
                NewArticle.Owner.Key = sourceArticle.Owner.Key;
                NewArticle.Owner.OptionListDefined = sourceArticle.Owner.OptionListDefined;
                NewArticle.Owner.OptionListExclusive = sourceArticle.Owner.OptionListExclusive;
                NewArticle.Owner.Mandatory = sourceArticle.Owner.Mandatory;
                NewArticle.Owner.OptionListId = sourceArticle.Owner.OptionListId;
                NewArticle.Owner.ResourceId = sourceArticle.Owner.ResourceId;
                NewArticle.Owner.Modifiable = sourceArticle.Owner.Modifiable;
                NewArticle.Owner.FieldLabel = sourceArticle.Owner.FieldLabel;
                NewArticle.Owner.FieldName = sourceArticle.Owner.FieldName;
                NewArticle.Owner.Tag = sourceArticle.Owner.Tag;

                // Flag is a numeric field like RecordId, so its bounds are copied along with its
                // value.
                NewArticle.Flag.Value = sourceArticle.Flag.Value;
                NewArticle.Flag.MaximumValue = sourceArticle.Flag.MaximumValue;
                NewArticle.Flag.MinimumValue = sourceArticle.Flag.MinimumValue;
                NewArticle.Flag.Key = sourceArticle.Flag.Key;
                NewArticle.Flag.OptionListDefined = sourceArticle.Flag.OptionListDefined;
                NewArticle.Flag.OptionListExclusive = sourceArticle.Flag.OptionListExclusive;
                NewArticle.Flag.Mandatory = sourceArticle.Flag.Mandatory;
                NewArticle.Flag.OptionListId = sourceArticle.Flag.OptionListId;
                NewArticle.Flag.ResourceId = sourceArticle.Flag.ResourceId;
                NewArticle.Flag.Modifiable = sourceArticle.Flag.Modifiable;
                NewArticle.Flag.FieldLabel = sourceArticle.Flag.FieldLabel;
                NewArticle.Flag.FieldName = sourceArticle.Flag.FieldName;
                NewArticle.Flag.Tag = sourceArticle.Flag.Tag;

                // Status is also numeric. Its value and its MinimumValue and MaximumValue are
                // copied exactly as the template sets them, and this method does not compare the
                // value against the bounds.
                NewArticle.Status.Value = sourceArticle.Status.Value;
                NewArticle.Status.MaximumValue = sourceArticle.Status.MaximumValue;
                NewArticle.Status.MinimumValue = sourceArticle.Status.MinimumValue;
                NewArticle.Status.Key = sourceArticle.Status.Key;
                NewArticle.Status.OptionListDefined = sourceArticle.Status.OptionListDefined;
                NewArticle.Status.OptionListExclusive = sourceArticle.Status.OptionListExclusive;
                NewArticle.Status.Mandatory = sourceArticle.Status.Mandatory;
                NewArticle.Status.OptionListId = sourceArticle.Status.OptionListId;
                NewArticle.Status.ResourceId = sourceArticle.Status.ResourceId;
                NewArticle.Status.Modifiable = sourceArticle.Status.Modifiable;
                NewArticle.Status.FieldLabel = sourceArticle.Status.FieldLabel;
                NewArticle.Status.FieldName = sourceArticle.Status.FieldName;
                NewArticle.Status.Tag = sourceArticle.Status.Tag;

                // Name begins the run of text fields (Name, Extension, Description, KeyWords,
                // ArticleNumber, Data), each of which copies the same fifteen properties in the
                // same order.
                NewArticle.Name.MustBeUserOrGroupKey = sourceArticle.Name.MustBeUserOrGroupKey;
                NewArticle.Name.MustBeUserKey = sourceArticle.Name.MustBeUserKey;
                NewArticle.Name.MaximumCharacters = sourceArticle.Name.MaximumCharacters;
                NewArticle.Name.MinimumCharacters = sourceArticle.Name.MinimumCharacters;
                NewArticle.Name.Value = sourceArticle.Name.Value;
                NewArticle.Name.Key = sourceArticle.Name.Key;
                NewArticle.Name.OptionListDefined = sourceArticle.Name.OptionListDefined;
                NewArticle.Name.OptionListExclusive = sourceArticle.Name.OptionListExclusive;
                NewArticle.Name.Mandatory = sourceArticle.Name.Mandatory;
                NewArticle.Name.OptionListId = sourceArticle.Name.OptionListId;
                NewArticle.Name.ResourceId = sourceArticle.Name.ResourceId;
                NewArticle.Name.Modifiable = sourceArticle.Name.Modifiable;
                NewArticle.Name.FieldLabel = sourceArticle.Name.FieldLabel;
                NewArticle.Name.FieldName = sourceArticle.Name.FieldName;
                NewArticle.Name.Tag = sourceArticle.Name.Tag;

                // Extension's MinimumCharacters and MaximumCharacters are copied separately from
                // Name's, so each text field keeps whatever length limits the template gave it.
                NewArticle.Extension.MustBeUserOrGroupKey = sourceArticle.Extension.MustBeUserOrGroupKey;
                NewArticle.Extension.MustBeUserKey = sourceArticle.Extension.MustBeUserKey;
                NewArticle.Extension.MaximumCharacters = sourceArticle.Extension.MaximumCharacters;
                NewArticle.Extension.MinimumCharacters = sourceArticle.Extension.MinimumCharacters;
                NewArticle.Extension.Value = sourceArticle.Extension.Value;
                NewArticle.Extension.Key = sourceArticle.Extension.Key;
                NewArticle.Extension.OptionListDefined = sourceArticle.Extension.OptionListDefined;
                NewArticle.Extension.OptionListExclusive = sourceArticle.Extension.OptionListExclusive;
                NewArticle.Extension.Mandatory = sourceArticle.Extension.Mandatory;
                NewArticle.Extension.OptionListId = sourceArticle.Extension.OptionListId;
                NewArticle.Extension.ResourceId = sourceArticle.Extension.ResourceId;
                NewArticle.Extension.Modifiable = sourceArticle.Extension.Modifiable;
                NewArticle.Extension.FieldLabel = sourceArticle.Extension.FieldLabel;
                NewArticle.Extension.FieldName = sourceArticle.Extension.FieldName;
                NewArticle.Extension.Tag = sourceArticle.Extension.Tag;

                // Description's Mandatory and Modifiable flags come from the template like those
                // of the other fields, so the flags the client sees are the ones the template
                // constructor set.
                NewArticle.Description.MustBeUserOrGroupKey = sourceArticle.Description.MustBeUserOrGroupKey;
                NewArticle.Description.MustBeUserKey = sourceArticle.Description.MustBeUserKey;
                NewArticle.Description.MaximumCharacters = sourceArticle.Description.MaximumCharacters;
                NewArticle.Description.MinimumCharacters = sourceArticle.Description.MinimumCharacters;
                NewArticle.Description.Value = sourceArticle.Description.Value;
                NewArticle.Description.Key = sourceArticle.Description.Key;
                NewArticle.Description.OptionListDefined = sourceArticle.Description.OptionListDefined;
                NewArticle.Description.OptionListExclusive = sourceArticle.Description.OptionListExclusive;
                NewArticle.Description.Mandatory = sourceArticle.Description.Mandatory;
                NewArticle.Description.OptionListId = sourceArticle.Description.OptionListId;
                NewArticle.Description.ResourceId = sourceArticle.Description.ResourceId;
                NewArticle.Description.Modifiable = sourceArticle.Description.Modifiable;
                NewArticle.Description.FieldLabel = sourceArticle.Description.FieldLabel;
                NewArticle.Description.FieldName = sourceArticle.Description.FieldName;
                NewArticle.Description.Tag = sourceArticle.Description.Tag;

                // KeyWords is copied as one text value; this method neither splits nor checks it.
                NewArticle.KeyWords.MustBeUserOrGroupKey = sourceArticle.KeyWords.MustBeUserOrGroupKey;
                NewArticle.KeyWords.MustBeUserKey = sourceArticle.KeyWords.MustBeUserKey;
                NewArticle.KeyWords.MaximumCharacters = sourceArticle.KeyWords.MaximumCharacters;
                NewArticle.KeyWords.MinimumCharacters = sourceArticle.KeyWords.MinimumCharacters;
                NewArticle.KeyWords.Value = sourceArticle.KeyWords.Value;
                NewArticle.KeyWords.Key = sourceArticle.KeyWords.Key;
                NewArticle.KeyWords.OptionListDefined = sourceArticle.KeyWords.OptionListDefined;
                NewArticle.KeyWords.OptionListExclusive = sourceArticle.KeyWords.OptionListExclusive;
                NewArticle.KeyWords.Mandatory = sourceArticle.KeyWords.Mandatory;
                NewArticle.KeyWords.OptionListId = sourceArticle.KeyWords.OptionListId;
                NewArticle.KeyWords.ResourceId = sourceArticle.KeyWords.ResourceId;
                NewArticle.KeyWords.Modifiable = sourceArticle.KeyWords.Modifiable;
                NewArticle.KeyWords.FieldLabel = sourceArticle.KeyWords.FieldLabel;
                NewArticle.KeyWords.FieldName = sourceArticle.KeyWords.FieldName;
                NewArticle.KeyWords.Tag = sourceArticle.KeyWords.Tag;

                // ArticleNumber is copied like the other text fields, so the returned value is
                // whatever the template holds, and the method assigns no number of its own.
                NewArticle.ArticleNumber.MustBeUserOrGroupKey = sourceArticle.ArticleNumber.MustBeUserOrGroupKey;
                NewArticle.ArticleNumber.MustBeUserKey = sourceArticle.ArticleNumber.MustBeUserKey;
                NewArticle.ArticleNumber.MaximumCharacters = sourceArticle.ArticleNumber.MaximumCharacters;
                NewArticle.ArticleNumber.MinimumCharacters = sourceArticle.ArticleNumber.MinimumCharacters;
                NewArticle.ArticleNumber.Value = sourceArticle.ArticleNumber.Value;
                NewArticle.ArticleNumber.Key = sourceArticle.ArticleNumber.Key;
                NewArticle.ArticleNumber.OptionListDefined = sourceArticle.ArticleNumber.OptionListDefined;
                NewArticle.ArticleNumber.OptionListExclusive = sourceArticle.ArticleNumber.OptionListExclusive;
                NewArticle.ArticleNumber.Mandatory = sourceArticle.ArticleNumber.Mandatory;
                NewArticle.ArticleNumber.OptionListId = sourceArticle.ArticleNumber.OptionListId;
                NewArticle.ArticleNumber.ResourceId = sourceArticle.ArticleNumber.ResourceId;
                NewArticle.ArticleNumber.Modifiable = sourceArticle.ArticleNumber.Modifiable;
                NewArticle.ArticleNumber.FieldLabel = sourceArticle.ArticleNumber.FieldLabel;
                NewArticle.ArticleNumber.FieldName = sourceArticle.ArticleNumber.FieldName;
                NewArticle.ArticleNumber.Tag = sourceArticle.ArticleNumber.Tag;

                // Data is the last text field group; after it only the article-level Key remains.
                NewArticle.Data.MustBeUserOrGroupKey = sourceArticle.Data.MustBeUserOrGroupKey;
                NewArticle.Data.MustBeUserKey = sourceArticle.Data.MustBeUserKey;
                NewArticle.Data.MaximumCharacters = sourceArticle.Data.MaximumCharacters;
                NewArticle.Data.MinimumCharacters = sourceArticle.Data.MinimumCharacters;
                NewArticle.Data.Value = sourceArticle.Data.Value;
                NewArticle.Data.Key = sourceArticle.Data.Key;
                NewArticle.Data.OptionListDefined = sourceArticle.Data.OptionListDefined;
                NewArticle.Data.OptionListExclusive = sourceArticle.Data.OptionListExclusive;
                NewArticle.Data.Mandatory = sourceArticle.Data.Mandatory;
                NewArticle.Data.OptionListId = sourceArticle.Data.OptionListId;
                NewArticle.Data.ResourceId = sourceArticle.Data.ResourceId;
                NewArticle.Data.Modifiable = sourceArticle.Data.Modifiable;
                NewArticle.Data.FieldLabel = sourceArticle.Data.FieldLabel;
                NewArticle.Data.FieldName = sourceArticle.Data.FieldName;
                NewArticle.Data.Tag = sourceArticle.Data.Tag;

                // Besides each field's own Key, the article as a whole has a Key, copied last from
                // the template.
                NewArticle.Key = sourceArticle.Key;

            }
            catch (MxException ex)
            {
                // Reached only for MxException; the Article built so far is left in NewArticle
                // rather than reset to null.
                result = false;
                // errMsg is created only on this path, so a non-null errMsg always goes with a
                // false result. Its Detail and Message come straight from the exception's
                // ErrorDetail and ErrorMessage.
                errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }
            // Example: if the template constructor throws an MxException, the caller gets false, a
            // null NewArticle and a filled errMsg. If all copying succeeds, it gets true, the
            // filled Article and a null errMsg.
            return result;
        }
    }
