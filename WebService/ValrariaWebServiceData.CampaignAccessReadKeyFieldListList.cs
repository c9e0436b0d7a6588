using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Web method that runs the data layer's key-field option lookup for one campaign. It returns
    /// true with errMsg null on success. On an MxException it returns false with errMsg filled in.
    /// The campaign is passed by ref both ways: editable fields go in, and every field's value and
    /// metadata come back as the data layer left them. ReturnValue is replaced only on success. If
    /// the call fails, the caller's original array comes back as it was sent.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessReadKeyFieldListList(string sLoginString, ref Campaign pCampaign, ref Option[] ReturnValue, out ErrorMessage errMsg) {
        bool fReturn = true;
        errMsg = null;
        try {
            // A new CampaignAccess is created for each call, from the shared address book master
            // and the caller's login string. Nothing from it is kept between requests.
            AddressBookMaster xMaster = GetAddressBookMaster();
            CampaignAccess campaignAccess = xMaster.CreateCampaignAccess(sLoginString);
            // Label population is switched off on this access object. The FieldLabel values copied
            // back later are whatever the data layer provides with that setting in place.
            campaignAccess.PopulateFieldLabels = false;
            // This is a fresh data-layer campaign, not one read from storage. Only the key and the
            // modifiable fields copied below reach ReadKeyFieldListList.
            Valraria.Data.Campaign campaign = new Valraria.Data.Campaign();
            OptionList optionList;

            // A null or empty key leaves the new campaign with the key it was constructed with.
            // Line 432 then copies that key back over the caller's, so the caller never keeps its
            // own empty key.
            if (pCampaign.Key != null && pCampaign.Key.Length > 0)
                campaign.ResetKey(pCampaign.Key);

            // set the attribute for CampaignId
            if (campaign.CampaignId.Modifiable) {
                // A null value from the caller means "leave the server default". The Tag is still
                // copied even when the value is null, so a caller can round-trip a Tag without
                // sending a value.
                if (pCampaign.CampaignId.Value != null) { campaign.CampaignId.Value = pCampaign.CampaignId.Value; }
                campaign.CampaignId.Tag = pCampaign.CampaignId.Tag;
            }
            // set the attribute for Name
            if (campaign.Name.Modifiable) {
                if (pCampaign.Name.Value != null) { campaign.Name.Value = pCampaign.Name.Value; }
                campaign.Name.Tag = pCampaign.Name.Tag;
            }
            // set the attribute for Description
            if (campaign.Description.Modifiable) {
                if (pCampaign.Description.Value != null) { campaign.Description.Value = pCampaign.Description.Value; }
                campaign.Description.Tag = pCampaign.Description.Tag;
            }
            // set the attribute for Status
            if (campaign.Status.Modifiable) {
                // Unlike the string fields, Status is assigned with no null check. The caller's
                // value, default or not, always replaces the server's whenever the field is
                // modifiable. Budget, ForecastRevenue and Type follow the same pattern.
                campaign.Status.Value = pCampaign.Status.Value;
                campaign.Status.Tag = pCampaign.Status.Tag;
            }
            // set the attribute for StartDate
            if (campaign.StartDate.Modifiable) {
                // The time part, the date part and the whole value are each applied only when
                // non-null, in this order: time, date, then whole value. A caller may send just
                // one of them. Keep this order when editing, so the whole value is still applied
                // after its parts. The same three-step pattern repeats for every date field below.
                if (pCampaign.StartDate.TimeValue != null) { campaign.StartDate.TimeValue = pCampaign.StartDate.TimeValue; }
                if (pCampaign.StartDate.DateValue != null) { campaign.StartDate.DateValue = pCampaign.StartDate.DateValue; }
                if (pCampaign.StartDate.Value != null) { campaign.StartDate.Value = pCampaign.StartDate.Value; }
                campaign.StartDate.Tag = pCampaign.StartDate.Tag;
            }
            // set the attribute for CompletionDate
            if (campaign.CompletionDate.Modifiable) {
                if (pCampaign.CompletionDate.TimeValue != null) { campaign.CompletionDate.TimeValue = pCampaign.CompletionDate.TimeValue; }
                if (pCampaign.CompletionDate.DateValue != null) { campaign.CompletionDate.DateValue = pCampaign.CompletionDate.DateValue; }
                if (pCampaign.CompletionDate.Value != null) { campaign.CompletionDate.Value = pCampaign.CompletionDate.Value; }
                campaign.CompletionDate.Tag = pCampaign.CompletionDate.Tag;
            }
            // set the attribute for CreationDate
            if (campaign.CreationDate.Modifiable) {
                if (pCampaign.CreationDate.TimeValue != null) { campaign.CreationDate.TimeValue = pCampaign.CreationDate.TimeValue; }
                if (pCampaign.CreationDate.DateValue != null) { campaign.CreationDate.DateValue = pCampaign.CreationDate.DateValue; }
                if (pCampaign.CreationDate.Value != null) { campaign.CreationDate.Value = pCampaign.CreationDate.Value; }
                campaign.CreationDate.Tag = pCampaign.CreationDate.Tag;
            }
            // set the attribute for LastModifyDate
            if (campaign.LastModifyDate.Modifiable) {
                if (pCampaign.LastModifyDate.TimeValue != null) { campaign.LastModifyDate.TimeValue = pCampaign.LastModifyDate.TimeValue; }
                if (pCampaign.LastModifyDate.DateValue != null) { campaign.LastModifyDate.DateValue = pCampaign.LastModifyDate.DateValue; }
                if (pCampaign.LastModifyDate.Value != null) { campaign.LastModifyDate.Value = pCampaign.LastModifyDate.Value; }
                campaign.LastModifyDate.Tag = pCampaign.LastModifyDate.Tag;
            }
            // set the attribute for TemplateName
            if (campaign.TemplateName.Modifiable) {
                if (pCampaign.TemplateName.Value != null) { campaign.TemplateName.Value = pCampaign.TemplateName.Value; }
                campaign.TemplateName.Tag = pCampaign.TemplateName.Tag;
            }
            // set the attribute for Creator
            if (campaign.Creator.Modifiable) {
                if (pCampaign.Creator.Value != null) { campaign.Creator.Value = pCampaign.Creator.Value; }
                campaign.Creator.Tag = pCampaign.Creator.Tag;
            }
            // set the attribute for Owner
            if (campaign.Owner.Modifiable) {
                if (pCampaign.Owner.Value != null) { campaign.Owner.Value = pCampaign.Owner.Value; }
                campaign.Owner.Tag = pCampaign.Owner.Tag;
            }
            // set the attribute for Budget
            if (campaign.Budget.Modifiable) {
                campaign.Budget.Value = pCampaign.Budget.Value;
                campaign.Budget.Tag = pCampaign.Budget.Tag;
            }
            // set the attribute for ForecastRevenue
            if (campaign.ForecastRevenue.Modifiable) {
                campaign.ForecastRevenue.Value = pCampaign.ForecastRevenue.Value;
                campaign.ForecastRevenue.Tag = pCampaign.ForecastRevenue.Tag;
            }
            // set the attribute for Type
            if (campaign.Type.Modifiable) {
                campaign.Type.Value = pCampaign.Type.Value;
                campaign.Type.Tag = pCampaign.Type.Tag;
            }
            // set the attribute for TypeName
            if (campaign.TypeName.Modifiable) {
                if (pCampaign.TypeName.Value != null) { campaign.TypeName.Value = pCampaign.TypeName.Value; }
                campaign.TypeName.Tag = pCampaign.TypeName.Tag;
            }
            // set the attribute for StatusName
            if (campaign.StatusName.Modifiable) {
                if (pCampaign.StatusName.Value != null) { campaign.StatusName.Value = pCampaign.StatusName.Value; }
                campaign.StatusName.Tag = pCampaign.StatusName.Tag;
            }
            // set the attribute for TemplateDuration
            if (campaign.TemplateDuration.Modifiable) {
                if (pCampaign.TemplateDuration.Value != null) { campaign.TemplateDuration.Value = pCampaign.TemplateDuration.Value; }
                campaign.TemplateDuration.Tag = pCampaign.TemplateDuration.Tag;
            }
            // set the attribute for TemplateDescription
            if (campaign.TemplateDescription.Modifiable) {
                if (pCampaign.TemplateDescription.Value != null) { campaign.TemplateDescription.Value = pCampaign.TemplateDescription.Value; }
                campaign.TemplateDescription.Tag = pCampaign.TemplateDescription.Tag;
            }
            // set the attribute for ModifiedBy
            if (campaign.ModifiedBy.Modifiable) {
                if (pCampaign.ModifiedBy.Value != null) { campaign.ModifiedBy.Value = pCampaign.ModifiedBy.Value; }
                campaign.ModifiedBy.Tag = pCampaign.ModifiedBy.Tag;
            }
            // set the attribute for LastUpdateDate
            if (campaign.LastUpdateDate.Modifiable) {
                if (pCampaign.LastUpdateDate.TimeValue != null) { campaign.LastUpdateDate.TimeValue = pCampaign.LastUpdateDate.TimeValue; }
                if (pCampaign.LastUpdateDate.DateValue != null) { campaign.LastUpdateDate.DateValue = pCampaign.LastUpdateDate.DateValue; }
                if (pCampaign.LastUpdateDate.Value != null) { campaign.LastUpdateDate.Value = pCampaign.LastUpdateDate.Value; }
                campaign.LastUpdateDate.Tag = pCampaign.LastUpdateDate.Tag;
            }
            // The lookup runs on the filled-in server campaign. Everything after this line copies
            // state back to the caller, so any field the data layer changes during the call is
            // reflected in the response.
            optionList = campaignAccess.ReadKeyFieldListList(campaign);

            // From here on, every field is copied back with no Modifiable or null check. Values
            // the caller sent are overwritten by the server campaign's values, including fields
            // the caller could not set. Validation metadata such as mandatory flags, length limits
            // and option list ids also travels to the client, so the client can build its input
            // form from the response.
            pCampaign.CampaignId.MustBeUserOrGroupKey = campaign.CampaignId.MustBeUserOrGroupKey;
            pCampaign.CampaignId.MustBeUserKey = campaign.CampaignId.MustBeUserKey;
            pCampaign.CampaignId.MaximumCharacters = campaign.CampaignId.MaximumCharacters;
            pCampaign.CampaignId.MinimumCharacters = campaign.CampaignId.MinimumCharacters;
            pCampaign.CampaignId.Value = campaign.CampaignId.Value;
            pCampaign.CampaignId.Key = campaign.CampaignId.Key;
            pCampaign.CampaignId.OptionListDefined = campaign.CampaignId.OptionListDefined;
            pCampaign.CampaignId.OptionListExclusive = campaign.CampaignId.OptionListExclusive;
            pCampaign.CampaignId.Mandatory = campaign.CampaignId.Mandatory;
            pCampaign.CampaignId.OptionListId = campaign.CampaignId.OptionListId;
            pCampaign.CampaignId.ResourceId = campaign.CampaignId.ResourceId;
            pCampaign.CampaignId.Modifiable = campaign.CampaignId.Modifiable;
            pCampaign.CampaignId.FieldLabel = campaign.CampaignId.FieldLabel;
            pCampaign.CampaignId.FieldName = campaign.CampaignId.FieldName;
            pCampaign.CampaignId.Tag = campaign.CampaignId.Tag;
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
            pCampaign.Name.Modifiable = campaign.Name.Modifiable;
            pCampaign.Name.FieldLabel = campaign.Name.FieldLabel;
            pCampaign.Name.FieldName = campaign.Name.FieldName;
            pCampaign.Name.Tag = campaign.Name.Tag;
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
            pCampaign.Description.Modifiable = campaign.Description.Modifiable;
            pCampaign.Description.FieldLabel = campaign.Description.FieldLabel;
            pCampaign.Description.FieldName = campaign.Description.FieldName;
            pCampaign.Description.Tag = campaign.Description.Tag;
            // Status carries numeric limits (MaximumValue, MinimumValue) instead of the character
            // limits and user or group key flags of the text fields. Modifiable is copied first
            // here, but this order has no effect on the result.
            pCampaign.Status.Modifiable = campaign.Status.Modifiable;
            pCampaign.Status.Value = campaign.Status.Value;
            pCampaign.Status.MaximumValue = campaign.Status.MaximumValue;
            pCampaign.Status.MinimumValue = campaign.Status.MinimumValue;
            pCampaign.Status.Key = campaign.Status.Key;
            pCampaign.Status.OptionListDefined = campaign.Status.OptionListDefined;
            pCampaign.Status.OptionListExclusive = campaign.Status.OptionListExclusive;
            pCampaign.Status.Mandatory = campaign.Status.Mandatory;
            pCampaign.Status.OptionListId = campaign.Status.OptionListId;
            pCampaign.Status.ResourceId = campaign.Status.ResourceId;
            pCampaign.Status.FieldLabel = campaign.Status.FieldLabel;
            pCampaign.Status.FieldName = campaign.Status.FieldName;
            pCampaign.Status.Tag = campaign.Status.Tag;
            pCampaign.StartDate.Modifiable = campaign.StartDate.Modifiable;
            // NullPossible is sent only for date fields. It tells the client whether an empty date
            // is acceptable for this field.
            pCampaign.StartDate.NullPossible = campaign.StartDate.NullPossible;
            pCampaign.StartDate.TimeValue = campaign.StartDate.TimeValue;
            pCampaign.StartDate.DateValue = campaign.StartDate.DateValue;
            pCampaign.StartDate.Value = campaign.StartDate.Value;
            // The pattern comes from the static MxDateTime, not from the field itself. Every date
            // field in the response therefore carries the same format pattern.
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
            pCampaign.TemplateName.Modifiable = campaign.TemplateName.Modifiable;
            pCampaign.TemplateName.FieldLabel = campaign.TemplateName.FieldLabel;
            pCampaign.TemplateName.FieldName = campaign.TemplateName.FieldName;
            pCampaign.TemplateName.Tag = campaign.TemplateName.Tag;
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
            pCampaign.Creator.Modifiable = campaign.Creator.Modifiable;
            pCampaign.Creator.FieldLabel = campaign.Creator.FieldLabel;
            pCampaign.Creator.FieldName = campaign.Creator.FieldName;
            pCampaign.Creator.Tag = campaign.Creator.Tag;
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
            pCampaign.Owner.Modifiable = campaign.Owner.Modifiable;
            pCampaign.Owner.FieldLabel = campaign.Owner.FieldLabel;
            pCampaign.Owner.FieldName = campaign.Owner.FieldName;
            pCampaign.Owner.Tag = campaign.Owner.Tag;
            // Money fields add DecimalPlaces alongside their numeric bounds. The client should
            // round or validate input to this many places before sending it back.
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
            // Type gets numeric bounds like Status, but has no user or group key flags.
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
            pCampaign.TypeName.Modifiable = campaign.TypeName.Modifiable;
            pCampaign.TypeName.FieldLabel = campaign.TypeName.FieldLabel;
            pCampaign.TypeName.FieldName = campaign.TypeName.FieldName;
            pCampaign.TypeName.Tag = campaign.TypeName.Tag;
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
            pCampaign.StatusName.Modifiable = campaign.StatusName.Modifiable;
            pCampaign.StatusName.FieldLabel = campaign.StatusName.FieldLabel;
            pCampaign.StatusName.FieldName = campaign.StatusName.FieldName;
            pCampaign.StatusName.Tag = campaign.StatusName.Tag;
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
            pCampaign.TemplateDuration.Modifiable = campaign.TemplateDuration.Modifiable;
            pCampaign.TemplateDuration.FieldLabel = campaign.TemplateDuration.FieldLabel;
            pCampaign.TemplateDuration.FieldName = campaign.TemplateDuration.FieldName;
            pCampaign.TemplateDuration.Tag = campaign.TemplateDuration.Tag;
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
            pCampaign.TemplateDescription.Modifiable = campaign.TemplateDescription.Modifiable;
            pCampaign.TemplateDescription.FieldLabel = campaign.TemplateDescription.FieldLabel;
            pCampaign.TemplateDescription.FieldName = campaign.TemplateDescription.FieldName;
            pCampaign.TemplateDescription.Tag = campaign.TemplateDescription.Tag;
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
            pCampaign.ModifiedBy.Modifiable = campaign.ModifiedBy.Modifiable;
            pCampaign.ModifiedBy.FieldLabel = campaign.ModifiedBy.FieldLabel;
            pCampaign.ModifiedBy.FieldName = campaign.ModifiedBy.FieldName;
            pCampaign.ModifiedBy.Tag = campaign.ModifiedBy.Tag;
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
            // The campaign key is copied back last, after all field data. When the caller sent no
            // key, this is the only place they learn the key the server-side object holds.
            pCampaign.Key = campaign.Key;
            // The array is sized to the list count. An empty option list gives a zero-length
            // array, never null.
            ReturnValue = new Option[optionList.Count];

            // Options are copied one by one into new service-level Option objects. The order of
            // the data layer's list is kept, so index i here matches index i there.
            for (int i = 0; i < optionList.Count; ++i) {
                ReturnValue[i] = new Option();
                // Inactive options are still returned. Filtering them out, if wanted, is left to
                // the client.
                ReturnValue[i].Inactive = optionList[i].Inactive;
                ReturnValue[i].AlternateSortValue = optionList[i].AlternateSortValue;
                ReturnValue[i].FieldValue = optionList[i].FieldValue;
                ReturnValue[i].DisplayValue = optionList[i].DisplayValue;
                // Both the internal and the public option list ids are passed through. This lets
                // the client match an option to a field's OptionListId.
                ReturnValue[i].InternalOptionListId = optionList[i].InternalOptionListId;
                ReturnValue[i].OptionListId = optionList[i].OptionListId;
                ReturnValue[i].Key = optionList[i].Key;
            }
        }
        catch (MxException e1) {
            // The two failure outputs are always set together: false is returned and errMsg is
            // non-null. Detail and Message come straight from the data layer's exception.
            fReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e1.ErrorDetail;
            errMsg.Message = e1.ErrorMessage;
        }

        // The result is true unless the catch block ran.
        return fReturn;
    }
}
