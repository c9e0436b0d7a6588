/*
 * Applies a caller's edits to one campaign record and returns the record's stored state along with
 * its per-field rules. The method builds a fresh server-side Campaign and points it at the
 * caller's key when one is given. It copies in the value and tag of each field that the server
 * object reports as modifiable, hands the object to a CampaignAccess bound to the caller's login
 * string, and then copies every field's value and metadata back into the by-reference argument.
 * Failures raised as MxException become a false return plus an ErrorMessage; any other exception
 * is not caught here.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Data.SqlClient;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Exposed as a SOAP operation, so sLoginString, pCampaign and errMsg travel over the wire. The
    /// ref argument is serialized back to the client, so whatever is written into pCampaign below
    /// is what the caller receives. Returns true when the update and copy-back finish, and false
    /// when an MxException is caught. Each call works on its own local objects and keeps nothing
    /// between calls except what GetAddressBookMaster supplies.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessUpdate(
        string sLoginString,
        ref Campaign pCampaign,
        out ErrorMessage errMsg)
    {
        // Starts at true and is cleared only in the MxException handler, so the result depends
        // only on whether that exception type escaped the try block.
        bool bRet = true;
        // An out parameter must be assigned on every path, so it is set to null up front. A
        // successful call therefore returns true with a null errMsg, and the caller can read a
        // non-null errMsg as a sign of failure.
        errMsg = null;
        try
        {
            // The master comes from a member of this partial class, and the access object it
            // creates is bound to the caller's login string. Every read and write below therefore
            // goes through that login, so the value of sLoginString decides which stored campaign
            // Update can reach.
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // If creating the access object raises MxException, no campaign is built and the
            // caller gets false with the error detail. In that case pCampaign is returned exactly
            // as it was sent.
            Valraria.Data.CampaignAccess campaignAccess = addressBookMaster.CreateCampaignAccess(sLoginString);

            // Set before any field is touched. The FieldLabel values copied back at the end come
            // from whatever the campaign object holds after Update, so they depend on this setting
            // and should not be assumed to be filled in.
            campaignAccess.PopulateFieldLabels = false;

            // A new server-side object is used rather than the caller's instance. Only the values
            // explicitly copied below cross from the request into the update, so request-side
            // metadata such as Modifiable, Mandatory or the character limits is never trusted from
            // the client.
            Valraria.Data.Campaign campaign = new Valraria.Data.Campaign();

            // Both a null key and an empty key skip ResetKey. For example, Key = "" has Length 0,
            // so the new object keeps the key its constructor gave it, and that key is what flows
            // into Update and back to the caller. A null pCampaign fails here with
            // NullReferenceException, which is not an MxException and so is not turned into a
            // false return.
            if(null != pCampaign.Key && pCampaign.Key.Length > 0){ campaign.ResetKey(pCampaign.Key); }

            // Modifiable is read on the server object after ResetKey, not on the request, so the
            // server decides which fields may change. A field whose server flag is false keeps its
            // server value and tag even if the caller changed them, and the later copy-back then
            // overwrites the caller's edit.
            if(campaign.CampaignId.Modifiable)
            {
                // A null value in the request means "leave unchanged" rather than "clear". For
                // example, if the request sends Name.Value = null and Name.Tag = "x" on a
                // modifiable field, the stored name is kept and only the tag becomes "x". An empty
                // string is not null, so it is copied.
                if(null != pCampaign.CampaignId.Value){ campaign.CampaignId.Value = pCampaign.CampaignId.Value; }
                // The tag is copied unconditionally inside the modifiable block, including null. A
                // caller that omits a tag therefore clears it on any modifiable field.
                campaign.CampaignId.Tag = pCampaign.CampaignId.Tag;
            }

            // Same pattern as the identifier field: a non-null value replaces the stored one, and
            // the tag is always taken from the request.
            if(campaign.Name.Modifiable)
            {
                if(null != pCampaign.Name.Value){ campaign.Name.Value = pCampaign.Name.Value; }
                campaign.Name.Tag = pCampaign.Name.Tag;
            }

            if(campaign.Description.Modifiable)
            {
                if(null != pCampaign.Description.Value){ campaign.Description.Value = pCampaign.Description.Value; }
                campaign.Description.Tag = pCampaign.Description.Tag;
            }

            // Unlike the text fields, Status.Value is copied with no null check. When Status is
            // modifiable, the request's value always replaces the server's, so a client that
            // leaves it at its default sends that default, not "unchanged".
            if(campaign.Status.Modifiable)
            {
                campaign.Status.Value = pCampaign.Status.Value;
                campaign.Status.Tag = pCampaign.Status.Tag;
            }

            // Date fields carry three separate parts: time, date and combined value. Each is
            // copied on its own and only when non-null, in the order time, date, value. A request
            // can therefore change one part and leave the others as the server object holds them.
            if(campaign.StartDate.Modifiable)
            {
                if(null != pCampaign.StartDate.TimeValue){ campaign.StartDate.TimeValue = pCampaign.StartDate.TimeValue; }
                if(null != pCampaign.StartDate.DateValue){ campaign.StartDate.DateValue = pCampaign.StartDate.DateValue; }
                if(null != pCampaign.StartDate.Value){ campaign.StartDate.Value = pCampaign.StartDate.Value; }
                campaign.StartDate.Tag = pCampaign.StartDate.Tag;
            }

            // Follows the start-date handling exactly. A null part of the request leaves that part
            // of the server object untouched.
            if(campaign.CompletionDate.Modifiable)
            {
                if(null != pCampaign.CompletionDate.TimeValue){ campaign.CompletionDate.TimeValue = pCampaign.CompletionDate.TimeValue; }
                if(null != pCampaign.CompletionDate.DateValue){ campaign.CompletionDate.DateValue = pCampaign.CompletionDate.DateValue; }
                if(null != pCampaign.CompletionDate.Value){ campaign.CompletionDate.Value = pCampaign.CompletionDate.Value; }
                campaign.CompletionDate.Tag = pCampaign.CompletionDate.Tag;
            }

            // The creation date is copied only if the server object reports it as modifiable. If
            // it is not, the request's creation date has no effect and the stored one is sent
            // back.
            if(campaign.CreationDate.Modifiable)
            {
                if(null != pCampaign.CreationDate.TimeValue){ campaign.CreationDate.TimeValue = pCampaign.CreationDate.TimeValue; }
                if(null != pCampaign.CreationDate.DateValue){ campaign.CreationDate.DateValue = pCampaign.CreationDate.DateValue; }
                if(null != pCampaign.CreationDate.Value){ campaign.CreationDate.Value = pCampaign.CreationDate.Value; }
                campaign.CreationDate.Tag = pCampaign.CreationDate.Tag;
            }

            // Same three-part, null-guarded copy as the other dates, gated on the server object's
            // Modifiable flag.
            if(campaign.LastModifyDate.Modifiable)
            {
                if(null != pCampaign.LastModifyDate.TimeValue){ campaign.LastModifyDate.TimeValue = pCampaign.LastModifyDate.TimeValue; }
                if(null != pCampaign.LastModifyDate.DateValue){ campaign.LastModifyDate.DateValue = pCampaign.LastModifyDate.DateValue; }
                if(null != pCampaign.LastModifyDate.Value){ campaign.LastModifyDate.Value = pCampaign.LastModifyDate.Value; }
                campaign.LastModifyDate.Tag = pCampaign.LastModifyDate.Tag;
            }

            // The template name and the two template fields further down follow the text-field
            // rule: a null value is ignored and the tag is always copied when modifiable.
            if(campaign.TemplateName.Modifiable)
            {
                if(null != pCampaign.TemplateName.Value){ campaign.TemplateName.Value = pCampaign.TemplateName.Value; }
                campaign.TemplateName.Tag = pCampaign.TemplateName.Tag;
            }

            // Creator and Owner, like the other text fields, take the request's value only when it
            // is non-null and the server says the field is modifiable.
            if(campaign.Creator.Modifiable)
            {
                if(null != pCampaign.Creator.Value){ campaign.Creator.Value = pCampaign.Creator.Value; }
                campaign.Creator.Tag = pCampaign.Creator.Tag;
            }

            if(campaign.Owner.Modifiable)
            {
                if(null != pCampaign.Owner.Value){ campaign.Owner.Value = pCampaign.Owner.Value; }
                campaign.Owner.Tag = pCampaign.Owner.Tag;
            }

            // Budget, ForecastRevenue and Type are copied without a null check, like Status. When
            // modifiable, the request value always overwrites the server value, whatever the
            // request holds.
            if(campaign.Budget.Modifiable)
            {
                campaign.Budget.Value = pCampaign.Budget.Value;
                campaign.Budget.Tag = pCampaign.Budget.Tag;
            }

            // The forecast revenue value is copied unconditionally, so a request that leaves it at
            // its default writes that default whenever the field is modifiable.
            if(campaign.ForecastRevenue.Modifiable)
            {
                campaign.ForecastRevenue.Value = pCampaign.ForecastRevenue.Value;
                campaign.ForecastRevenue.Tag = pCampaign.ForecastRevenue.Tag;
            }

            // The type value is taken as sent, while TypeName just below is null-guarded, so the
            // two can be updated independently.
            if(campaign.Type.Modifiable)
            {
                campaign.Type.Value = pCampaign.Type.Value;
                campaign.Type.Tag = pCampaign.Type.Tag;
            }

            // TypeName and StatusName are copied like other text fields, with no check that they
            // agree with the Type or Status values copied above.
            if(campaign.TypeName.Modifiable)
            {
                if(null != pCampaign.TypeName.Value){ campaign.TypeName.Value = pCampaign.TypeName.Value; }
                campaign.TypeName.Tag = pCampaign.TypeName.Tag;
            }

            if(campaign.StatusName.Modifiable)
            {
                if(null != pCampaign.StatusName.Value){ campaign.StatusName.Value = pCampaign.StatusName.Value; }
                campaign.StatusName.Tag = pCampaign.StatusName.Tag;
            }

            if(campaign.TemplateDuration.Modifiable)
            {
                if(null != pCampaign.TemplateDuration.Value){ campaign.TemplateDuration.Value = pCampaign.TemplateDuration.Value; }
                campaign.TemplateDuration.Tag = pCampaign.TemplateDuration.Tag;
            }

            if(campaign.TemplateDescription.Modifiable)
            {
                if(null != pCampaign.TemplateDescription.Value){ campaign.TemplateDescription.Value = pCampaign.TemplateDescription.Value; }
                campaign.TemplateDescription.Tag = pCampaign.TemplateDescription.Tag;
            }

            // ModifiedBy is null-guarded like other text fields; a non-null value from the request
            // is passed to Update as is.
            if(campaign.ModifiedBy.Modifiable)
            {
                if(null != pCampaign.ModifiedBy.Value){ campaign.ModifiedBy.Value = pCampaign.ModifiedBy.Value; }
                campaign.ModifiedBy.Tag = pCampaign.ModifiedBy.Tag;
            }

            // The last date field uses the same three-part, null-guarded copy, and it is the final
            // input field copied before the update.
            if(campaign.LastUpdateDate.Modifiable)
            {
                if(null != pCampaign.LastUpdateDate.TimeValue){ campaign.LastUpdateDate.TimeValue = pCampaign.LastUpdateDate.TimeValue; }
                if(null != pCampaign.LastUpdateDate.DateValue){ campaign.LastUpdateDate.DateValue = pCampaign.LastUpdateDate.DateValue; }
                if(null != pCampaign.LastUpdateDate.Value){ campaign.LastUpdateDate.Value = pCampaign.LastUpdateDate.Value; }
                campaign.LastUpdateDate.Tag = pCampaign.LastUpdateDate.Tag;
            }

            // The single write to storage, made through the login-bound access object. If it
            // throws MxException, control jumps straight to the handler, none of the copy-back
            // below runs, and pCampaign reaches the caller with the values it sent plus a false
            // result.
            campaignAccess.Update(campaign);

            // From here on every field of the request is overwritten from the server object as it
            // stands after Update. That includes values, keys, tags and the validation metadata
            // (modifiable, mandatory, limits, option lists). The caller thus gets the
            // authoritative state rather than an echo of its own input.
            pCampaign.CampaignId.Modifiable = campaign.CampaignId.Modifiable;
            pCampaign.CampaignId.MustBeUserOrGroupKey = campaign.CampaignId.MustBeUserOrGroupKey;
            pCampaign.CampaignId.MustBeUserKey = campaign.CampaignId.MustBeUserKey;
            pCampaign.CampaignId.MaximumCharacters = campaign.CampaignId.MaximumCharacters;
            pCampaign.CampaignId.MinimumCharacters = campaign.CampaignId.MinimumCharacters;
            // Values are copied back without null checks, so a null held by the server object
            // replaces whatever the caller sent.
            pCampaign.CampaignId.Value = campaign.CampaignId.Value;
            pCampaign.CampaignId.Key = campaign.CampaignId.Key;
            pCampaign.CampaignId.OptionListDefined = campaign.CampaignId.OptionListDefined;
            pCampaign.CampaignId.OptionListExclusive = campaign.CampaignId.OptionListExclusive;
            pCampaign.CampaignId.Mandatory = campaign.CampaignId.Mandatory;
            pCampaign.CampaignId.OptionListId = campaign.CampaignId.OptionListId;
            pCampaign.CampaignId.ResourceId = campaign.CampaignId.ResourceId;
            pCampaign.CampaignId.FieldLabel = campaign.CampaignId.FieldLabel;
            pCampaign.CampaignId.FieldName = campaign.CampaignId.FieldName;
            pCampaign.CampaignId.Tag = campaign.CampaignId.Tag;
            // Text fields return their minimum and maximum character counts and their user or
            // group key rules, so the client can apply the same limits before its next request.
            pCampaign.Name.Modifiable = campaign.Name.Modifiable;
            pCampaign.Name.MustBeUserOrGroupKey = campaign.Name.MustBeUserOrGroupKey;
            pCampaign.Name.MustBeUserKey = campaign.Name.MustBeUserKey;
            pCampaign.Name.MaximumCharacters = campaign.Name.MaximumCharacters;
            pCampaign.Name.MinimumCharacters = campaign.Name.MinimumCharacters;
            pCampaign.Name.Value = campaign.Name.Value;
            pCampaign.Name.Key = campaign.Name.Key;
            pCampaign.Name.OptionListDefined = campaign.Name.OptionListDefined;
            pCampaign.Name.OptionListExclusive = campaign.Name.OptionListExclusive;
            pCampaign.Name.Mandatory = campaign.Name.Mandatory;
            pCampaign.Name.OptionListId = campaign.Name.OptionListId;
            pCampaign.Name.ResourceId = campaign.Name.ResourceId;
            pCampaign.Name.FieldLabel = campaign.Name.FieldLabel;
            pCampaign.Name.FieldName = campaign.Name.FieldName;
            pCampaign.Name.Tag = campaign.Name.Tag;
            pCampaign.Description.Modifiable = campaign.Description.Modifiable;
            pCampaign.Description.MustBeUserOrGroupKey = campaign.Description.MustBeUserOrGroupKey;
            pCampaign.Description.MustBeUserKey = campaign.Description.MustBeUserKey;
            pCampaign.Description.MaximumCharacters = campaign.Description.MaximumCharacters;
            pCampaign.Description.MinimumCharacters = campaign.Description.MinimumCharacters;
            pCampaign.Description.Value = campaign.Description.Value;
            pCampaign.Description.Key = campaign.Description.Key;
            pCampaign.Description.OptionListDefined = campaign.Description.OptionListDefined;
            pCampaign.Description.OptionListExclusive = campaign.Description.OptionListExclusive;
            pCampaign.Description.Mandatory = campaign.Description.Mandatory;
            pCampaign.Description.OptionListId = campaign.Description.OptionListId;
            pCampaign.Description.ResourceId = campaign.Description.ResourceId;
            pCampaign.Description.FieldLabel = campaign.Description.FieldLabel;
            pCampaign.Description.FieldName = campaign.Description.FieldName;
            pCampaign.Description.Tag = campaign.Description.Tag;
            // The numeric-coded Status field has no character limits or key rules. Instead it
            // returns minimum and maximum values, and its Modifiable flag is copied after the
            // option-list data rather than first.
            pCampaign.Status.Value = campaign.Status.Value;
            pCampaign.Status.MaximumValue = campaign.Status.MaximumValue;
            pCampaign.Status.MinimumValue = campaign.Status.MinimumValue;
            pCampaign.Status.Key = campaign.Status.Key;
            pCampaign.Status.OptionListDefined = campaign.Status.OptionListDefined;
            pCampaign.Status.OptionListExclusive = campaign.Status.OptionListExclusive;
            pCampaign.Status.Mandatory = campaign.Status.Mandatory;
            pCampaign.Status.OptionListId = campaign.Status.OptionListId;
            pCampaign.Status.ResourceId = campaign.Status.ResourceId;
            pCampaign.Status.Modifiable = campaign.Status.Modifiable;
            pCampaign.Status.FieldLabel = campaign.Status.FieldLabel;
            pCampaign.Status.FieldName = campaign.Status.FieldName;
            pCampaign.Status.Tag = campaign.Status.Tag;
            // Date fields also return NullPossible, which tells the client whether an empty date
            // is allowed for that field.
            pCampaign.StartDate.Modifiable = campaign.StartDate.Modifiable;
            pCampaign.StartDate.NullPossible = campaign.StartDate.NullPossible;
            pCampaign.StartDate.TimeValue = campaign.StartDate.TimeValue;
            pCampaign.StartDate.DateValue = campaign.StartDate.DateValue;
            pCampaign.StartDate.Value = campaign.StartDate.Value;
            // The pattern is taken from a static member of MxDateTime, not from the campaign
            // field, so every date field gets the same pattern no matter which field it is.
            pCampaign.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCampaign.StartDate.Key = campaign.StartDate.Key;
            pCampaign.StartDate.OptionListDefined = campaign.StartDate.OptionListDefined;
            pCampaign.StartDate.OptionListExclusive = campaign.StartDate.OptionListExclusive;
            pCampaign.StartDate.Mandatory = campaign.StartDate.Mandatory;
            pCampaign.StartDate.OptionListId = campaign.StartDate.OptionListId;
            pCampaign.StartDate.ResourceId = campaign.StartDate.ResourceId;
            pCampaign.StartDate.FieldLabel = campaign.StartDate.FieldLabel;
            pCampaign.StartDate.FieldName = campaign.StartDate.FieldName;
            pCampaign.StartDate.Tag = campaign.StartDate.Tag;
            // Same set of date metadata as the start date, with the shared static pattern.
            pCampaign.CompletionDate.Modifiable = campaign.CompletionDate.Modifiable;
            pCampaign.CompletionDate.NullPossible = campaign.CompletionDate.NullPossible;
            pCampaign.CompletionDate.TimeValue = campaign.CompletionDate.TimeValue;
            pCampaign.CompletionDate.DateValue = campaign.CompletionDate.DateValue;
            pCampaign.CompletionDate.Value = campaign.CompletionDate.Value;
            pCampaign.CompletionDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCampaign.CompletionDate.Key = campaign.CompletionDate.Key;
            pCampaign.CompletionDate.OptionListDefined = campaign.CompletionDate.OptionListDefined;
            pCampaign.CompletionDate.OptionListExclusive = campaign.CompletionDate.OptionListExclusive;
            pCampaign.CompletionDate.Mandatory = campaign.CompletionDate.Mandatory;
            pCampaign.CompletionDate.OptionListId = campaign.CompletionDate.OptionListId;
            pCampaign.CompletionDate.ResourceId = campaign.CompletionDate.ResourceId;
            pCampaign.CompletionDate.FieldLabel = campaign.CompletionDate.FieldLabel;
            pCampaign.CompletionDate.FieldName = campaign.CompletionDate.FieldName;
            pCampaign.CompletionDate.Tag = campaign.CompletionDate.Tag;
            // Returned even when the creation date was not modifiable, so the client sees the
            // stored value that its request could not change.
            pCampaign.CreationDate.Modifiable = campaign.CreationDate.Modifiable;
            pCampaign.CreationDate.NullPossible = campaign.CreationDate.NullPossible;
            pCampaign.CreationDate.TimeValue = campaign.CreationDate.TimeValue;
            pCampaign.CreationDate.DateValue = campaign.CreationDate.DateValue;
            pCampaign.CreationDate.Value = campaign.CreationDate.Value;
            pCampaign.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCampaign.CreationDate.Key = campaign.CreationDate.Key;
            pCampaign.CreationDate.OptionListDefined = campaign.CreationDate.OptionListDefined;
            pCampaign.CreationDate.OptionListExclusive = campaign.CreationDate.OptionListExclusive;
            pCampaign.CreationDate.Mandatory = campaign.CreationDate.Mandatory;
            pCampaign.CreationDate.OptionListId = campaign.CreationDate.OptionListId;
            pCampaign.CreationDate.ResourceId = campaign.CreationDate.ResourceId;
            pCampaign.CreationDate.FieldLabel = campaign.CreationDate.FieldLabel;
            pCampaign.CreationDate.FieldName = campaign.CreationDate.FieldName;
            pCampaign.CreationDate.Tag = campaign.CreationDate.Tag;
            // Same date copy-back as the fields above.
            pCampaign.LastModifyDate.Modifiable = campaign.LastModifyDate.Modifiable;
            pCampaign.LastModifyDate.NullPossible = campaign.LastModifyDate.NullPossible;
            pCampaign.LastModifyDate.TimeValue = campaign.LastModifyDate.TimeValue;
            pCampaign.LastModifyDate.DateValue = campaign.LastModifyDate.DateValue;
            pCampaign.LastModifyDate.Value = campaign.LastModifyDate.Value;
            pCampaign.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCampaign.LastModifyDate.Key = campaign.LastModifyDate.Key;
            pCampaign.LastModifyDate.OptionListDefined = campaign.LastModifyDate.OptionListDefined;
            pCampaign.LastModifyDate.OptionListExclusive = campaign.LastModifyDate.OptionListExclusive;
            pCampaign.LastModifyDate.Mandatory = campaign.LastModifyDate.Mandatory;
            pCampaign.LastModifyDate.OptionListId = campaign.LastModifyDate.OptionListId;
            pCampaign.LastModifyDate.ResourceId = campaign.LastModifyDate.ResourceId;
            pCampaign.LastModifyDate.FieldLabel = campaign.LastModifyDate.FieldLabel;
            pCampaign.LastModifyDate.FieldName = campaign.LastModifyDate.FieldName;
            pCampaign.LastModifyDate.Tag = campaign.LastModifyDate.Tag;
            // Same text-field metadata copy as the name and description fields.
            pCampaign.TemplateName.Modifiable = campaign.TemplateName.Modifiable;
            pCampaign.TemplateName.MustBeUserOrGroupKey = campaign.TemplateName.MustBeUserOrGroupKey;
            pCampaign.TemplateName.MustBeUserKey = campaign.TemplateName.MustBeUserKey;
            pCampaign.TemplateName.MaximumCharacters = campaign.TemplateName.MaximumCharacters;
            pCampaign.TemplateName.MinimumCharacters = campaign.TemplateName.MinimumCharacters;
            pCampaign.TemplateName.Value = campaign.TemplateName.Value;
            pCampaign.TemplateName.Key = campaign.TemplateName.Key;
            pCampaign.TemplateName.OptionListDefined = campaign.TemplateName.OptionListDefined;
            pCampaign.TemplateName.OptionListExclusive = campaign.TemplateName.OptionListExclusive;
            pCampaign.TemplateName.Mandatory = campaign.TemplateName.Mandatory;
            pCampaign.TemplateName.OptionListId = campaign.TemplateName.OptionListId;
            pCampaign.TemplateName.ResourceId = campaign.TemplateName.ResourceId;
            pCampaign.TemplateName.FieldLabel = campaign.TemplateName.FieldLabel;
            pCampaign.TemplateName.FieldName = campaign.TemplateName.FieldName;
            pCampaign.TemplateName.Tag = campaign.TemplateName.Tag;
            // Creator and Owner return their user or group key rules, and the client can check
            // these before sending a new value.
            pCampaign.Creator.Modifiable = campaign.Creator.Modifiable;
            pCampaign.Creator.MustBeUserOrGroupKey = campaign.Creator.MustBeUserOrGroupKey;
            pCampaign.Creator.MustBeUserKey = campaign.Creator.MustBeUserKey;
            pCampaign.Creator.MaximumCharacters = campaign.Creator.MaximumCharacters;
            pCampaign.Creator.MinimumCharacters = campaign.Creator.MinimumCharacters;
            pCampaign.Creator.Value = campaign.Creator.Value;
            pCampaign.Creator.Key = campaign.Creator.Key;
            pCampaign.Creator.OptionListDefined = campaign.Creator.OptionListDefined;
            pCampaign.Creator.OptionListExclusive = campaign.Creator.OptionListExclusive;
            pCampaign.Creator.Mandatory = campaign.Creator.Mandatory;
            pCampaign.Creator.OptionListId = campaign.Creator.OptionListId;
            pCampaign.Creator.ResourceId = campaign.Creator.ResourceId;
            pCampaign.Creator.FieldLabel = campaign.Creator.FieldLabel;
            pCampaign.Creator.FieldName = campaign.Creator.FieldName;
            pCampaign.Creator.Tag = campaign.Creator.Tag;
            pCampaign.Owner.Modifiable = campaign.Owner.Modifiable;
            pCampaign.Owner.MustBeUserOrGroupKey = campaign.Owner.MustBeUserOrGroupKey;
            pCampaign.Owner.MustBeUserKey = campaign.Owner.MustBeUserKey;
            pCampaign.Owner.MaximumCharacters = campaign.Owner.MaximumCharacters;
            pCampaign.Owner.MinimumCharacters = campaign.Owner.MinimumCharacters;
            pCampaign.Owner.Value = campaign.Owner.Value;
            pCampaign.Owner.Key = campaign.Owner.Key;
            pCampaign.Owner.OptionListDefined = campaign.Owner.OptionListDefined;
            pCampaign.Owner.OptionListExclusive = campaign.Owner.OptionListExclusive;
            pCampaign.Owner.Mandatory = campaign.Owner.Mandatory;
            pCampaign.Owner.OptionListId = campaign.Owner.OptionListId;
            pCampaign.Owner.ResourceId = campaign.Owner.ResourceId;
            pCampaign.Owner.FieldLabel = campaign.Owner.FieldLabel;
            pCampaign.Owner.FieldName = campaign.Owner.FieldName;
            pCampaign.Owner.Tag = campaign.Owner.Tag;
            // Budget and ForecastRevenue also return DecimalPlaces along with their value range,
            // so a client can round and bound amounts the same way the server object reports them.
            pCampaign.Budget.DecimalPlaces = campaign.Budget.DecimalPlaces;
            pCampaign.Budget.MaximumValue = campaign.Budget.MaximumValue;
            pCampaign.Budget.MinimumValue = campaign.Budget.MinimumValue;
            pCampaign.Budget.Value = campaign.Budget.Value;
            pCampaign.Budget.Key = campaign.Budget.Key;
            pCampaign.Budget.OptionListDefined = campaign.Budget.OptionListDefined;
            pCampaign.Budget.OptionListExclusive = campaign.Budget.OptionListExclusive;
            pCampaign.Budget.Mandatory = campaign.Budget.Mandatory;
            pCampaign.Budget.OptionListId = campaign.Budget.OptionListId;
            pCampaign.Budget.ResourceId = campaign.Budget.ResourceId;
            pCampaign.Budget.Modifiable = campaign.Budget.Modifiable;
            pCampaign.Budget.FieldLabel = campaign.Budget.FieldLabel;
            pCampaign.Budget.FieldName = campaign.Budget.FieldName;
            pCampaign.Budget.Tag = campaign.Budget.Tag;
            // Same decimal metadata as Budget.
            pCampaign.ForecastRevenue.DecimalPlaces = campaign.ForecastRevenue.DecimalPlaces;
            pCampaign.ForecastRevenue.MaximumValue = campaign.ForecastRevenue.MaximumValue;
            pCampaign.ForecastRevenue.MinimumValue = campaign.ForecastRevenue.MinimumValue;
            pCampaign.ForecastRevenue.Value = campaign.ForecastRevenue.Value;
            pCampaign.ForecastRevenue.Key = campaign.ForecastRevenue.Key;
            pCampaign.ForecastRevenue.OptionListDefined = campaign.ForecastRevenue.OptionListDefined;
            pCampaign.ForecastRevenue.OptionListExclusive = campaign.ForecastRevenue.OptionListExclusive;
            pCampaign.ForecastRevenue.Mandatory = campaign.ForecastRevenue.Mandatory;
            pCampaign.ForecastRevenue.OptionListId = campaign.ForecastRevenue.OptionListId;
            pCampaign.ForecastRevenue.ResourceId = campaign.ForecastRevenue.ResourceId;
            pCampaign.ForecastRevenue.Modifiable = campaign.ForecastRevenue.Modifiable;
            pCampaign.ForecastRevenue.FieldLabel = campaign.ForecastRevenue.FieldLabel;
            pCampaign.ForecastRevenue.FieldName = campaign.ForecastRevenue.FieldName;
            pCampaign.ForecastRevenue.Tag = campaign.ForecastRevenue.Tag;
            // Type is copied back with the same members as Status: a value range instead of
            // character limits.
            pCampaign.Type.Value = campaign.Type.Value;
            pCampaign.Type.MaximumValue = campaign.Type.MaximumValue;
            pCampaign.Type.MinimumValue = campaign.Type.MinimumValue;
            pCampaign.Type.Key = campaign.Type.Key;
            pCampaign.Type.OptionListDefined = campaign.Type.OptionListDefined;
            pCampaign.Type.OptionListExclusive = campaign.Type.OptionListExclusive;
            pCampaign.Type.Mandatory = campaign.Type.Mandatory;
            pCampaign.Type.OptionListId = campaign.Type.OptionListId;
            pCampaign.Type.ResourceId = campaign.Type.ResourceId;
            pCampaign.Type.Modifiable = campaign.Type.Modifiable;
            pCampaign.Type.FieldLabel = campaign.Type.FieldLabel;
            pCampaign.Type.FieldName = campaign.Type.FieldName;
            pCampaign.Type.Tag = campaign.Type.Tag;
            // TypeName and StatusName come back as the server object holds them after Update,
            // which may differ from the Type and Status values the client sent.
            pCampaign.TypeName.Modifiable = campaign.TypeName.Modifiable;
            pCampaign.TypeName.MustBeUserOrGroupKey = campaign.TypeName.MustBeUserOrGroupKey;
            pCampaign.TypeName.MustBeUserKey = campaign.TypeName.MustBeUserKey;
            pCampaign.TypeName.MaximumCharacters = campaign.TypeName.MaximumCharacters;
            pCampaign.TypeName.MinimumCharacters = campaign.TypeName.MinimumCharacters;
            pCampaign.TypeName.Value = campaign.TypeName.Value;
            pCampaign.TypeName.Key = campaign.TypeName.Key;
            pCampaign.TypeName.OptionListDefined = campaign.TypeName.OptionListDefined;
            pCampaign.TypeName.OptionListExclusive = campaign.TypeName.OptionListExclusive;
            pCampaign.TypeName.Mandatory = campaign.TypeName.Mandatory;
            pCampaign.TypeName.OptionListId = campaign.TypeName.OptionListId;
            pCampaign.TypeName.ResourceId = campaign.TypeName.ResourceId;
            pCampaign.TypeName.FieldLabel = campaign.TypeName.FieldLabel;
            pCampaign.TypeName.FieldName = campaign.TypeName.FieldName;
            pCampaign.TypeName.Tag = campaign.TypeName.Tag;
            pCampaign.StatusName.Modifiable = campaign.StatusName.Modifiable;
            pCampaign.StatusName.MustBeUserOrGroupKey = campaign.StatusName.MustBeUserOrGroupKey;
            pCampaign.StatusName.MustBeUserKey = campaign.StatusName.MustBeUserKey;
            pCampaign.StatusName.MaximumCharacters = campaign.StatusName.MaximumCharacters;
            pCampaign.StatusName.MinimumCharacters = campaign.StatusName.MinimumCharacters;
            pCampaign.StatusName.Value = campaign.StatusName.Value;
            pCampaign.StatusName.Key = campaign.StatusName.Key;
            pCampaign.StatusName.OptionListDefined = campaign.StatusName.OptionListDefined;
            pCampaign.StatusName.OptionListExclusive = campaign.StatusName.OptionListExclusive;
            pCampaign.StatusName.Mandatory = campaign.StatusName.Mandatory;
            pCampaign.StatusName.OptionListId = campaign.StatusName.OptionListId;
            pCampaign.StatusName.ResourceId = campaign.StatusName.ResourceId;
            pCampaign.StatusName.FieldLabel = campaign.StatusName.FieldLabel;
            pCampaign.StatusName.FieldName = campaign.StatusName.FieldName;
            pCampaign.StatusName.Tag = campaign.StatusName.Tag;
            // TemplateDuration is handled as a text field here, with character limits rather than
            // a numeric range.
            pCampaign.TemplateDuration.Modifiable = campaign.TemplateDuration.Modifiable;
            pCampaign.TemplateDuration.MustBeUserOrGroupKey = campaign.TemplateDuration.MustBeUserOrGroupKey;
            pCampaign.TemplateDuration.MustBeUserKey = campaign.TemplateDuration.MustBeUserKey;
            pCampaign.TemplateDuration.MaximumCharacters = campaign.TemplateDuration.MaximumCharacters;
            pCampaign.TemplateDuration.MinimumCharacters = campaign.TemplateDuration.MinimumCharacters;
            pCampaign.TemplateDuration.Value = campaign.TemplateDuration.Value;
            pCampaign.TemplateDuration.Key = campaign.TemplateDuration.Key;
            pCampaign.TemplateDuration.OptionListDefined = campaign.TemplateDuration.OptionListDefined;
            pCampaign.TemplateDuration.OptionListExclusive = campaign.TemplateDuration.OptionListExclusive;
            pCampaign.TemplateDuration.Mandatory = campaign.TemplateDuration.Mandatory;
            pCampaign.TemplateDuration.OptionListId = campaign.TemplateDuration.OptionListId;
            pCampaign.TemplateDuration.ResourceId = campaign.TemplateDuration.ResourceId;
            pCampaign.TemplateDuration.FieldLabel = campaign.TemplateDuration.FieldLabel;
            pCampaign.TemplateDuration.FieldName = campaign.TemplateDuration.FieldName;
            pCampaign.TemplateDuration.Tag = campaign.TemplateDuration.Tag;
            // Same text-field copy-back as the template name.
            pCampaign.TemplateDescription.Modifiable = campaign.TemplateDescription.Modifiable;
            pCampaign.TemplateDescription.MustBeUserOrGroupKey = campaign.TemplateDescription.MustBeUserOrGroupKey;
            pCampaign.TemplateDescription.MustBeUserKey = campaign.TemplateDescription.MustBeUserKey;
            pCampaign.TemplateDescription.MaximumCharacters = campaign.TemplateDescription.MaximumCharacters;
            pCampaign.TemplateDescription.MinimumCharacters = campaign.TemplateDescription.MinimumCharacters;
            pCampaign.TemplateDescription.Value = campaign.TemplateDescription.Value;
            pCampaign.TemplateDescription.Key = campaign.TemplateDescription.Key;
            pCampaign.TemplateDescription.OptionListDefined = campaign.TemplateDescription.OptionListDefined;
            pCampaign.TemplateDescription.OptionListExclusive = campaign.TemplateDescription.OptionListExclusive;
            pCampaign.TemplateDescription.Mandatory = campaign.TemplateDescription.Mandatory;
            pCampaign.TemplateDescription.OptionListId = campaign.TemplateDescription.OptionListId;
            pCampaign.TemplateDescription.ResourceId = campaign.TemplateDescription.ResourceId;
            pCampaign.TemplateDescription.FieldLabel = campaign.TemplateDescription.FieldLabel;
            pCampaign.TemplateDescription.FieldName = campaign.TemplateDescription.FieldName;
            pCampaign.TemplateDescription.Tag = campaign.TemplateDescription.Tag;
            // ModifiedBy is returned as the server object holds it after Update, not as the
            // request sent it.
            pCampaign.ModifiedBy.Modifiable = campaign.ModifiedBy.Modifiable;
            pCampaign.ModifiedBy.MustBeUserOrGroupKey = campaign.ModifiedBy.MustBeUserOrGroupKey;
            pCampaign.ModifiedBy.MustBeUserKey = campaign.ModifiedBy.MustBeUserKey;
            pCampaign.ModifiedBy.MaximumCharacters = campaign.ModifiedBy.MaximumCharacters;
            pCampaign.ModifiedBy.MinimumCharacters = campaign.ModifiedBy.MinimumCharacters;
            pCampaign.ModifiedBy.Value = campaign.ModifiedBy.Value;
            pCampaign.ModifiedBy.Key = campaign.ModifiedBy.Key;
            pCampaign.ModifiedBy.OptionListDefined = campaign.ModifiedBy.OptionListDefined;
            pCampaign.ModifiedBy.OptionListExclusive = campaign.ModifiedBy.OptionListExclusive;
            pCampaign.ModifiedBy.Mandatory = campaign.ModifiedBy.Mandatory;
            pCampaign.ModifiedBy.OptionListId = campaign.ModifiedBy.OptionListId;
            pCampaign.ModifiedBy.ResourceId = campaign.ModifiedBy.ResourceId;
            pCampaign.ModifiedBy.FieldLabel = campaign.ModifiedBy.FieldLabel;
            pCampaign.ModifiedBy.FieldName = campaign.ModifiedBy.FieldName;
            pCampaign.ModifiedBy.Tag = campaign.ModifiedBy.Tag;
            // The final date field, copied back with the shared static pattern like the other
            // dates.
            pCampaign.LastUpdateDate.Modifiable = campaign.LastUpdateDate.Modifiable;
            pCampaign.LastUpdateDate.NullPossible = campaign.LastUpdateDate.NullPossible;
            pCampaign.LastUpdateDate.TimeValue = campaign.LastUpdateDate.TimeValue;
            pCampaign.LastUpdateDate.DateValue = campaign.LastUpdateDate.DateValue;
            pCampaign.LastUpdateDate.Value = campaign.LastUpdateDate.Value;
            pCampaign.LastUpdateDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCampaign.LastUpdateDate.Key = campaign.LastUpdateDate.Key;
            pCampaign.LastUpdateDate.OptionListDefined = campaign.LastUpdateDate.OptionListDefined;
            pCampaign.LastUpdateDate.OptionListExclusive = campaign.LastUpdateDate.OptionListExclusive;
            pCampaign.LastUpdateDate.Mandatory = campaign.LastUpdateDate.Mandatory;
            pCampaign.LastUpdateDate.OptionListId = campaign.LastUpdateDate.OptionListId;
            pCampaign.LastUpdateDate.ResourceId = campaign.LastUpdateDate.ResourceId;
            pCampaign.LastUpdateDate.FieldLabel = campaign.LastUpdateDate.FieldLabel;
            pCampaign.LastUpdateDate.FieldName = campaign.LastUpdateDate.FieldName;
            pCampaign.LastUpdateDate.Tag = campaign.LastUpdateDate.Tag;
            // The key is assigned last. A caller that sent no key gets back whatever key the
            // server object holds after Update, and can use it to address the same record on a
            // later call.
            pCampaign.Key = campaign.Key;
        }
        catch(MxException e)
        {
            // Only MxException is caught. Other exceptions, including a NullReferenceException
            // from a null pCampaign or a null field, leave the method uncaught and reach the
            // client as a SOAP fault instead of a false return.
            bRet = false;
            // The message and detail come straight from the exception. If the failure happened
            // during the copy-back rather than in Update, pCampaign may already be partly
            // overwritten when false is returned.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // True means CreateCampaignAccess, Update and the full copy-back all finished without an
        // MxException; errMsg is then null.
        return bRet;
    }
}
