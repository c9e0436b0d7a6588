/*
 * Builds a default campaign through the Valraria data library and returns it to a web service
 * caller as an out parameter, with a bool result for success. The single web method constructs a
 * Valraria.Data.Campaign. It then copies that object's field objects onto the returned Campaign,
 * one property at a time, and finishes with the campaign's own Key. The method takes no input and
 * uses no instance state, so each call is independent and calls need no particular order. An
 * MxException thrown during construction or copying becomes a false result plus an ErrorMessage
 * holding the exception's detail and message. Exceptions of any other type are not caught here and
 * leave the method unhandled.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// Provides access to Valraria campaign data.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Creates a new Campaign object with default values.
    /// </summary>
    /// <param name="NewCampaign">Campaign that is created</param>
    /// <param name="errMsg">If an exception occurs, an error is produced and placed here.</param>
    /// <returns>True if successful, false if not</returns>
    [WebMethod]
    public bool CreateNewCampaign(out Campaign NewCampaign, out ErrorMessage errMsg)
    {
        // The result starts as success; the catch block is the only place that sets it to false,
        // so reaching the end of the try block without an MxException yields true.
        bool retval = true;
        // An out parameter must be assigned on every path before the method returns. Setting it to
        // null first also decides what the caller receives if the data-library constructor throws
        // before the returned object exists: a null campaign together with a false result.
        NewCampaign = null;
        // On success the caller gets a null error message, so a non-null errMsg is the only sign
        // that the Valraria data library failed.
        errMsg = null;
        // The try block covers the data-library constructor and every copy. An MxException from
        // any getter on addcampaign or any setter on NewCampaign is therefore reported the same
        // way as one from the constructor. Other exception types pass straight through.
        try
        {
            // The data-library constructor is the only source of default values. Apart from the
            // date pattern, this method sets nothing of its own, so changing what a new campaign
            // looks like is done in Valraria.Data, not here.
            Valraria.Data.Campaign addcampaign = new Valraria.Data.Campaign();
            // Creates soap serializable data type to be returned to the user
            NewCampaign = new Campaign();
            // CampaignId sets the pattern for every text-style field below. The four constraint
            // properties (MustBeUserOrGroupKey, MustBeUserKey, MaximumCharacters,
            // MinimumCharacters) are copied first, then Value, then the ten properties every field
            // shares, from Key through Tag. If a property is added to these field types, each
            // matching group needs a new line, or the returned object keeps its own starting value
            // for it.
            NewCampaign.CampaignId.MustBeUserOrGroupKey = addcampaign.CampaignId.MustBeUserOrGroupKey;
            NewCampaign.CampaignId.MustBeUserKey = addcampaign.CampaignId.MustBeUserKey;
            NewCampaign.CampaignId.MaximumCharacters = addcampaign.CampaignId.MaximumCharacters;
            NewCampaign.CampaignId.MinimumCharacters = addcampaign.CampaignId.MinimumCharacters;
            NewCampaign.CampaignId.Value = addcampaign.CampaignId.Value;
            // This per-field Key is a separate property from the campaign-level Key assigned at
            // the very end of the try block; each is copied on its own.
            NewCampaign.CampaignId.Key = addcampaign.CampaignId.Key;
            // OptionListDefined, OptionListExclusive and OptionListId belong together in every
            // group. Copying only some of them would hand the caller an option-list setting that
            // no longer matches the data library's.
            NewCampaign.CampaignId.OptionListDefined = addcampaign.CampaignId.OptionListDefined;
            NewCampaign.CampaignId.OptionListExclusive = addcampaign.CampaignId.OptionListExclusive;
            NewCampaign.CampaignId.Mandatory = addcampaign.CampaignId.Mandatory;
            NewCampaign.CampaignId.OptionListId = addcampaign.CampaignId.OptionListId;
            NewCampaign.CampaignId.ResourceId = addcampaign.CampaignId.ResourceId;
            NewCampaign.CampaignId.Modifiable = addcampaign.CampaignId.Modifiable;
            // FieldLabel, FieldName and Tag are passed on exactly as the data library set them;
            // nothing here translates or rebuilds them.
            NewCampaign.CampaignId.FieldLabel = addcampaign.CampaignId.FieldLabel;
            NewCampaign.CampaignId.FieldName = addcampaign.CampaignId.FieldName;
            NewCampaign.CampaignId.Tag = addcampaign.CampaignId.Tag;
            // Name repeats the text-field shape exactly. Its fifteen assignments line up one for
            // one with the CampaignId group, so comparing groups side by side is the quickest way
            // to spot a skipped or mistyped property.
            NewCampaign.Name.MustBeUserOrGroupKey = addcampaign.Name.MustBeUserOrGroupKey;
            NewCampaign.Name.MustBeUserKey = addcampaign.Name.MustBeUserKey;
            NewCampaign.Name.MaximumCharacters = addcampaign.Name.MaximumCharacters;
            NewCampaign.Name.MinimumCharacters = addcampaign.Name.MinimumCharacters;
            NewCampaign.Name.Value = addcampaign.Name.Value;
            NewCampaign.Name.Key = addcampaign.Name.Key;
            NewCampaign.Name.OptionListDefined = addcampaign.Name.OptionListDefined;
            NewCampaign.Name.OptionListExclusive = addcampaign.Name.OptionListExclusive;
            NewCampaign.Name.Mandatory = addcampaign.Name.Mandatory;
            NewCampaign.Name.OptionListId = addcampaign.Name.OptionListId;
            NewCampaign.Name.ResourceId = addcampaign.Name.ResourceId;
            NewCampaign.Name.Modifiable = addcampaign.Name.Modifiable;
            NewCampaign.Name.FieldLabel = addcampaign.Name.FieldLabel;
            NewCampaign.Name.FieldName = addcampaign.Name.FieldName;
            NewCampaign.Name.Tag = addcampaign.Name.Tag;
            // Description is another text field. As with every group, any property left out here
            // keeps whatever the returned Campaign started with, not the data library's default.
            NewCampaign.Description.MustBeUserOrGroupKey = addcampaign.Description.MustBeUserOrGroupKey;
            NewCampaign.Description.MustBeUserKey = addcampaign.Description.MustBeUserKey;
            NewCampaign.Description.MaximumCharacters = addcampaign.Description.MaximumCharacters;
            NewCampaign.Description.MinimumCharacters = addcampaign.Description.MinimumCharacters;
            NewCampaign.Description.Value = addcampaign.Description.Value;
            NewCampaign.Description.Key = addcampaign.Description.Key;
            NewCampaign.Description.OptionListDefined = addcampaign.Description.OptionListDefined;
            NewCampaign.Description.OptionListExclusive = addcampaign.Description.OptionListExclusive;
            NewCampaign.Description.Mandatory = addcampaign.Description.Mandatory;
            NewCampaign.Description.OptionListId = addcampaign.Description.OptionListId;
            NewCampaign.Description.ResourceId = addcampaign.Description.ResourceId;
            NewCampaign.Description.Modifiable = addcampaign.Description.Modifiable;
            NewCampaign.Description.FieldLabel = addcampaign.Description.FieldLabel;
            NewCampaign.Description.FieldName = addcampaign.Description.FieldName;
            NewCampaign.Description.Tag = addcampaign.Description.Tag;
            // Status uses a numeric shape: Value, MaximumValue and MinimumValue take the place of
            // the text constraints, followed by the same ten shared properties. Type, further
            // down, follows the same shape.
            NewCampaign.Status.Value = addcampaign.Status.Value;
            NewCampaign.Status.MaximumValue = addcampaign.Status.MaximumValue;
            NewCampaign.Status.MinimumValue = addcampaign.Status.MinimumValue;
            NewCampaign.Status.Key = addcampaign.Status.Key;
            NewCampaign.Status.OptionListDefined = addcampaign.Status.OptionListDefined;
            NewCampaign.Status.OptionListExclusive = addcampaign.Status.OptionListExclusive;
            NewCampaign.Status.Mandatory = addcampaign.Status.Mandatory;
            NewCampaign.Status.OptionListId = addcampaign.Status.OptionListId;
            NewCampaign.Status.ResourceId = addcampaign.Status.ResourceId;
            NewCampaign.Status.Modifiable = addcampaign.Status.Modifiable;
            NewCampaign.Status.FieldLabel = addcampaign.Status.FieldLabel;
            NewCampaign.Status.FieldName = addcampaign.Status.FieldName;
            NewCampaign.Status.Tag = addcampaign.Status.Tag;
            // Date fields use a third shape. NullPossible, TimeValue, DateValue and Value are
            // copied, then a date-time pattern, then the shared ten. StartDate, CompletionDate,
            // CreationDate, LastModifyDate and LastUpdateDate all follow it, fifteen assignments
            // each.
            NewCampaign.StartDate.NullPossible = addcampaign.StartDate.NullPossible;
            NewCampaign.StartDate.TimeValue = addcampaign.StartDate.TimeValue;
            NewCampaign.StartDate.DateValue = addcampaign.StartDate.DateValue;
            NewCampaign.StartDate.Value = addcampaign.StartDate.Value;
            // The pattern is read from the static Valraria.Data.MxDateTime.MxDateTimePattern
            // rather than from addcampaign.StartDate. Every date field returned therefore carries
            // that one shared pattern, whatever the individual field holds.
            NewCampaign.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCampaign.StartDate.Key = addcampaign.StartDate.Key;
            NewCampaign.StartDate.OptionListDefined = addcampaign.StartDate.OptionListDefined;
            NewCampaign.StartDate.OptionListExclusive = addcampaign.StartDate.OptionListExclusive;
            NewCampaign.StartDate.Mandatory = addcampaign.StartDate.Mandatory;
            NewCampaign.StartDate.OptionListId = addcampaign.StartDate.OptionListId;
            NewCampaign.StartDate.ResourceId = addcampaign.StartDate.ResourceId;
            NewCampaign.StartDate.Modifiable = addcampaign.StartDate.Modifiable;
            NewCampaign.StartDate.FieldLabel = addcampaign.StartDate.FieldLabel;
            NewCampaign.StartDate.FieldName = addcampaign.StartDate.FieldName;
            NewCampaign.StartDate.Tag = addcampaign.StartDate.Tag;
            // CompletionDate copies the same fifteen properties as StartDate. DateValue and
            // TimeValue are copied separately from Value, so all three reach the caller as the
            // data library set them and none is recomputed here.
            NewCampaign.CompletionDate.NullPossible = addcampaign.CompletionDate.NullPossible;
            NewCampaign.CompletionDate.TimeValue = addcampaign.CompletionDate.TimeValue;
            NewCampaign.CompletionDate.DateValue = addcampaign.CompletionDate.DateValue;
            NewCampaign.CompletionDate.Value = addcampaign.CompletionDate.Value;
            // Same static pattern as StartDate; a change to the static member changes the pattern
            // returned for every date field at once.
            NewCampaign.CompletionDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCampaign.CompletionDate.Key = addcampaign.CompletionDate.Key;
            NewCampaign.CompletionDate.OptionListDefined = addcampaign.CompletionDate.OptionListDefined;
            NewCampaign.CompletionDate.OptionListExclusive = addcampaign.CompletionDate.OptionListExclusive;
            NewCampaign.CompletionDate.Mandatory = addcampaign.CompletionDate.Mandatory;
            NewCampaign.CompletionDate.OptionListId = addcampaign.CompletionDate.OptionListId;
            NewCampaign.CompletionDate.ResourceId = addcampaign.CompletionDate.ResourceId;
            NewCampaign.CompletionDate.Modifiable = addcampaign.CompletionDate.Modifiable;
            NewCampaign.CompletionDate.FieldLabel = addcampaign.CompletionDate.FieldLabel;
            NewCampaign.CompletionDate.FieldName = addcampaign.CompletionDate.FieldName;
            NewCampaign.CompletionDate.Tag = addcampaign.CompletionDate.Tag;
            // CreationDate is copied like the other date fields. This method does not stamp it
            // with the current time; the caller sees whatever the data-library constructor
            // produced.
            NewCampaign.CreationDate.NullPossible = addcampaign.CreationDate.NullPossible;
            NewCampaign.CreationDate.TimeValue = addcampaign.CreationDate.TimeValue;
            NewCampaign.CreationDate.DateValue = addcampaign.CreationDate.DateValue;
            NewCampaign.CreationDate.Value = addcampaign.CreationDate.Value;
            NewCampaign.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCampaign.CreationDate.Key = addcampaign.CreationDate.Key;
            NewCampaign.CreationDate.OptionListDefined = addcampaign.CreationDate.OptionListDefined;
            NewCampaign.CreationDate.OptionListExclusive = addcampaign.CreationDate.OptionListExclusive;
            NewCampaign.CreationDate.Mandatory = addcampaign.CreationDate.Mandatory;
            NewCampaign.CreationDate.OptionListId = addcampaign.CreationDate.OptionListId;
            NewCampaign.CreationDate.ResourceId = addcampaign.CreationDate.ResourceId;
            NewCampaign.CreationDate.Modifiable = addcampaign.CreationDate.Modifiable;
            NewCampaign.CreationDate.FieldLabel = addcampaign.CreationDate.FieldLabel;
            NewCampaign.CreationDate.FieldName = addcampaign.CreationDate.FieldName;
            NewCampaign.CreationDate.Tag = addcampaign.CreationDate.Tag;
            // LastModifyDate and LastUpdateDate are distinct fields copied independently. Neither
            // is derived from the other, or from the clock, in this method.
            NewCampaign.LastModifyDate.NullPossible = addcampaign.LastModifyDate.NullPossible;
            NewCampaign.LastModifyDate.TimeValue = addcampaign.LastModifyDate.TimeValue;
            NewCampaign.LastModifyDate.DateValue = addcampaign.LastModifyDate.DateValue;
            NewCampaign.LastModifyDate.Value = addcampaign.LastModifyDate.Value;
            NewCampaign.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCampaign.LastModifyDate.Key = addcampaign.LastModifyDate.Key;
            NewCampaign.LastModifyDate.OptionListDefined = addcampaign.LastModifyDate.OptionListDefined;
            NewCampaign.LastModifyDate.OptionListExclusive = addcampaign.LastModifyDate.OptionListExclusive;
            NewCampaign.LastModifyDate.Mandatory = addcampaign.LastModifyDate.Mandatory;
            NewCampaign.LastModifyDate.OptionListId = addcampaign.LastModifyDate.OptionListId;
            NewCampaign.LastModifyDate.ResourceId = addcampaign.LastModifyDate.ResourceId;
            NewCampaign.LastModifyDate.Modifiable = addcampaign.LastModifyDate.Modifiable;
            NewCampaign.LastModifyDate.FieldLabel = addcampaign.LastModifyDate.FieldLabel;
            NewCampaign.LastModifyDate.FieldName = addcampaign.LastModifyDate.FieldName;
            NewCampaign.LastModifyDate.Tag = addcampaign.LastModifyDate.Tag;
            // TemplateName, TemplateDuration and TemplateDescription all use the text shape.
            // TemplateDuration is therefore passed on with character limits and a Value, not a
            // numeric range.
            NewCampaign.TemplateName.MustBeUserOrGroupKey = addcampaign.TemplateName.MustBeUserOrGroupKey;
            NewCampaign.TemplateName.MustBeUserKey = addcampaign.TemplateName.MustBeUserKey;
            NewCampaign.TemplateName.MaximumCharacters = addcampaign.TemplateName.MaximumCharacters;
            NewCampaign.TemplateName.MinimumCharacters = addcampaign.TemplateName.MinimumCharacters;
            NewCampaign.TemplateName.Value = addcampaign.TemplateName.Value;
            NewCampaign.TemplateName.Key = addcampaign.TemplateName.Key;
            NewCampaign.TemplateName.OptionListDefined = addcampaign.TemplateName.OptionListDefined;
            NewCampaign.TemplateName.OptionListExclusive = addcampaign.TemplateName.OptionListExclusive;
            NewCampaign.TemplateName.Mandatory = addcampaign.TemplateName.Mandatory;
            NewCampaign.TemplateName.OptionListId = addcampaign.TemplateName.OptionListId;
            NewCampaign.TemplateName.ResourceId = addcampaign.TemplateName.ResourceId;
            NewCampaign.TemplateName.Modifiable = addcampaign.TemplateName.Modifiable;
            NewCampaign.TemplateName.FieldLabel = addcampaign.TemplateName.FieldLabel;
            NewCampaign.TemplateName.FieldName = addcampaign.TemplateName.FieldName;
            NewCampaign.TemplateName.Tag = addcampaign.TemplateName.Tag;
            // Creator and Owner carry MustBeUserOrGroupKey and MustBeUserKey like every text
            // field. This method copies those flags but never checks Value against them, so the
            // caller receives exactly what the data library produced.
            NewCampaign.Creator.MustBeUserOrGroupKey = addcampaign.Creator.MustBeUserOrGroupKey;
            NewCampaign.Creator.MustBeUserKey = addcampaign.Creator.MustBeUserKey;
            NewCampaign.Creator.MaximumCharacters = addcampaign.Creator.MaximumCharacters;
            NewCampaign.Creator.MinimumCharacters = addcampaign.Creator.MinimumCharacters;
            NewCampaign.Creator.Value = addcampaign.Creator.Value;
            NewCampaign.Creator.Key = addcampaign.Creator.Key;
            NewCampaign.Creator.OptionListDefined = addcampaign.Creator.OptionListDefined;
            NewCampaign.Creator.OptionListExclusive = addcampaign.Creator.OptionListExclusive;
            NewCampaign.Creator.Mandatory = addcampaign.Creator.Mandatory;
            NewCampaign.Creator.OptionListId = addcampaign.Creator.OptionListId;
            NewCampaign.Creator.ResourceId = addcampaign.Creator.ResourceId;
            NewCampaign.Creator.Modifiable = addcampaign.Creator.Modifiable;
            NewCampaign.Creator.FieldLabel = addcampaign.Creator.FieldLabel;
            NewCampaign.Creator.FieldName = addcampaign.Creator.FieldName;
            NewCampaign.Creator.Tag = addcampaign.Creator.Tag;
            // Owner is copied property for property like Creator; the two groups are independent,
            // and nothing here makes one default to the other.
            NewCampaign.Owner.MustBeUserOrGroupKey = addcampaign.Owner.MustBeUserOrGroupKey;
            NewCampaign.Owner.MustBeUserKey = addcampaign.Owner.MustBeUserKey;
            NewCampaign.Owner.MaximumCharacters = addcampaign.Owner.MaximumCharacters;
            NewCampaign.Owner.MinimumCharacters = addcampaign.Owner.MinimumCharacters;
            NewCampaign.Owner.Value = addcampaign.Owner.Value;
            NewCampaign.Owner.Key = addcampaign.Owner.Key;
            NewCampaign.Owner.OptionListDefined = addcampaign.Owner.OptionListDefined;
            NewCampaign.Owner.OptionListExclusive = addcampaign.Owner.OptionListExclusive;
            NewCampaign.Owner.Mandatory = addcampaign.Owner.Mandatory;
            NewCampaign.Owner.OptionListId = addcampaign.Owner.OptionListId;
            NewCampaign.Owner.ResourceId = addcampaign.Owner.ResourceId;
            NewCampaign.Owner.Modifiable = addcampaign.Owner.Modifiable;
            NewCampaign.Owner.FieldLabel = addcampaign.Owner.FieldLabel;
            NewCampaign.Owner.FieldName = addcampaign.Owner.FieldName;
            NewCampaign.Owner.Tag = addcampaign.Owner.Tag;
            // Budget uses a fourth shape for decimal values. DecimalPlaces comes first, then
            // MaximumValue, MinimumValue and Value, then the shared ten, fourteen assignments in
            // all.
            NewCampaign.Budget.DecimalPlaces = addcampaign.Budget.DecimalPlaces;
            NewCampaign.Budget.MaximumValue = addcampaign.Budget.MaximumValue;
            NewCampaign.Budget.MinimumValue = addcampaign.Budget.MinimumValue;
            NewCampaign.Budget.Value = addcampaign.Budget.Value;
            NewCampaign.Budget.Key = addcampaign.Budget.Key;
            NewCampaign.Budget.OptionListDefined = addcampaign.Budget.OptionListDefined;
            NewCampaign.Budget.OptionListExclusive = addcampaign.Budget.OptionListExclusive;
            NewCampaign.Budget.Mandatory = addcampaign.Budget.Mandatory;
            NewCampaign.Budget.OptionListId = addcampaign.Budget.OptionListId;
            NewCampaign.Budget.ResourceId = addcampaign.Budget.ResourceId;
            NewCampaign.Budget.Modifiable = addcampaign.Budget.Modifiable;
            NewCampaign.Budget.FieldLabel = addcampaign.Budget.FieldLabel;
            NewCampaign.Budget.FieldName = addcampaign.Budget.FieldName;
            NewCampaign.Budget.Tag = addcampaign.Budget.Tag;
            // ForecastRevenue mirrors Budget. DecimalPlaces and the bounds are passed on
            // unchanged, so no rounding or range check happens in this method.
            NewCampaign.ForecastRevenue.DecimalPlaces = addcampaign.ForecastRevenue.DecimalPlaces;
            NewCampaign.ForecastRevenue.MaximumValue = addcampaign.ForecastRevenue.MaximumValue;
            NewCampaign.ForecastRevenue.MinimumValue = addcampaign.ForecastRevenue.MinimumValue;
            NewCampaign.ForecastRevenue.Value = addcampaign.ForecastRevenue.Value;
            NewCampaign.ForecastRevenue.Key = addcampaign.ForecastRevenue.Key;
            NewCampaign.ForecastRevenue.OptionListDefined = addcampaign.ForecastRevenue.OptionListDefined;
            NewCampaign.ForecastRevenue.OptionListExclusive = addcampaign.ForecastRevenue.OptionListExclusive;
            NewCampaign.ForecastRevenue.Mandatory = addcampaign.ForecastRevenue.Mandatory;
            NewCampaign.ForecastRevenue.OptionListId = addcampaign.ForecastRevenue.OptionListId;
            NewCampaign.ForecastRevenue.ResourceId = addcampaign.ForecastRevenue.ResourceId;
            NewCampaign.ForecastRevenue.Modifiable = addcampaign.ForecastRevenue.Modifiable;
            NewCampaign.ForecastRevenue.FieldLabel = addcampaign.ForecastRevenue.FieldLabel;
            NewCampaign.ForecastRevenue.FieldName = addcampaign.ForecastRevenue.FieldName;
            NewCampaign.ForecastRevenue.Tag = addcampaign.ForecastRevenue.Tag;
            // Type uses the numeric range shape, like Status, while TypeName below is a separate
            // text field. Both are copied as they stand, and neither is derived from the other.
            NewCampaign.Type.Value = addcampaign.Type.Value;
            NewCampaign.Type.MaximumValue = addcampaign.Type.MaximumValue;
            NewCampaign.Type.MinimumValue = addcampaign.Type.MinimumValue;
            NewCampaign.Type.Key = addcampaign.Type.Key;
            NewCampaign.Type.OptionListDefined = addcampaign.Type.OptionListDefined;
            NewCampaign.Type.OptionListExclusive = addcampaign.Type.OptionListExclusive;
            NewCampaign.Type.Mandatory = addcampaign.Type.Mandatory;
            NewCampaign.Type.OptionListId = addcampaign.Type.OptionListId;
            NewCampaign.Type.ResourceId = addcampaign.Type.ResourceId;
            NewCampaign.Type.Modifiable = addcampaign.Type.Modifiable;
            NewCampaign.Type.FieldLabel = addcampaign.Type.FieldLabel;
            NewCampaign.Type.FieldName = addcampaign.Type.FieldName;
            NewCampaign.Type.Tag = addcampaign.Type.Tag;
            // TypeName is text-shaped; its Value is whatever the data library set and is not
            // looked up from Type here.
            NewCampaign.TypeName.MustBeUserOrGroupKey = addcampaign.TypeName.MustBeUserOrGroupKey;
            NewCampaign.TypeName.MustBeUserKey = addcampaign.TypeName.MustBeUserKey;
            NewCampaign.TypeName.MaximumCharacters = addcampaign.TypeName.MaximumCharacters;
            NewCampaign.TypeName.MinimumCharacters = addcampaign.TypeName.MinimumCharacters;
            NewCampaign.TypeName.Value = addcampaign.TypeName.Value;
            NewCampaign.TypeName.Key = addcampaign.TypeName.Key;
            NewCampaign.TypeName.OptionListDefined = addcampaign.TypeName.OptionListDefined;
            NewCampaign.TypeName.OptionListExclusive = addcampaign.TypeName.OptionListExclusive;
            NewCampaign.TypeName.Mandatory = addcampaign.TypeName.Mandatory;
            NewCampaign.TypeName.OptionListId = addcampaign.TypeName.OptionListId;
            NewCampaign.TypeName.ResourceId = addcampaign.TypeName.ResourceId;
            NewCampaign.TypeName.Modifiable = addcampaign.TypeName.Modifiable;
            NewCampaign.TypeName.FieldLabel = addcampaign.TypeName.FieldLabel;
            NewCampaign.TypeName.FieldName = addcampaign.TypeName.FieldName;
            NewCampaign.TypeName.Tag = addcampaign.TypeName.Tag;
            // StatusName likewise stands beside the numeric Status without being computed from it
            // in this method.
            NewCampaign.StatusName.MustBeUserOrGroupKey = addcampaign.StatusName.MustBeUserOrGroupKey;
            NewCampaign.StatusName.MustBeUserKey = addcampaign.StatusName.MustBeUserKey;
            NewCampaign.StatusName.MaximumCharacters = addcampaign.StatusName.MaximumCharacters;
            NewCampaign.StatusName.MinimumCharacters = addcampaign.StatusName.MinimumCharacters;
            NewCampaign.StatusName.Value = addcampaign.StatusName.Value;
            NewCampaign.StatusName.Key = addcampaign.StatusName.Key;
            NewCampaign.StatusName.OptionListDefined = addcampaign.StatusName.OptionListDefined;
            NewCampaign.StatusName.OptionListExclusive = addcampaign.StatusName.OptionListExclusive;
            NewCampaign.StatusName.Mandatory = addcampaign.StatusName.Mandatory;
            NewCampaign.StatusName.OptionListId = addcampaign.StatusName.OptionListId;
            NewCampaign.StatusName.ResourceId = addcampaign.StatusName.ResourceId;
            NewCampaign.StatusName.Modifiable = addcampaign.StatusName.Modifiable;
            NewCampaign.StatusName.FieldLabel = addcampaign.StatusName.FieldLabel;
            NewCampaign.StatusName.FieldName = addcampaign.StatusName.FieldName;
            NewCampaign.StatusName.Tag = addcampaign.StatusName.Tag;
            // TemplateDuration's limits come from MaximumCharacters and MinimumCharacters, since
            // it is one of the text-shaped fields.
            NewCampaign.TemplateDuration.MustBeUserOrGroupKey = addcampaign.TemplateDuration.MustBeUserOrGroupKey;
            NewCampaign.TemplateDuration.MustBeUserKey = addcampaign.TemplateDuration.MustBeUserKey;
            NewCampaign.TemplateDuration.MaximumCharacters = addcampaign.TemplateDuration.MaximumCharacters;
            NewCampaign.TemplateDuration.MinimumCharacters = addcampaign.TemplateDuration.MinimumCharacters;
            NewCampaign.TemplateDuration.Value = addcampaign.TemplateDuration.Value;
            NewCampaign.TemplateDuration.Key = addcampaign.TemplateDuration.Key;
            NewCampaign.TemplateDuration.OptionListDefined = addcampaign.TemplateDuration.OptionListDefined;
            NewCampaign.TemplateDuration.OptionListExclusive = addcampaign.TemplateDuration.OptionListExclusive;
            NewCampaign.TemplateDuration.Mandatory = addcampaign.TemplateDuration.Mandatory;
            NewCampaign.TemplateDuration.OptionListId = addcampaign.TemplateDuration.OptionListId;
            NewCampaign.TemplateDuration.ResourceId = addcampaign.TemplateDuration.ResourceId;
            NewCampaign.TemplateDuration.Modifiable = addcampaign.TemplateDuration.Modifiable;
            NewCampaign.TemplateDuration.FieldLabel = addcampaign.TemplateDuration.FieldLabel;
            NewCampaign.TemplateDuration.FieldName = addcampaign.TemplateDuration.FieldName;
            NewCampaign.TemplateDuration.Tag = addcampaign.TemplateDuration.Tag;
            // TemplateDescription is a text field copied in the standard fifteen-step order.
            NewCampaign.TemplateDescription.MustBeUserOrGroupKey = addcampaign.TemplateDescription.MustBeUserOrGroupKey;
            NewCampaign.TemplateDescription.MustBeUserKey = addcampaign.TemplateDescription.MustBeUserKey;
            NewCampaign.TemplateDescription.MaximumCharacters = addcampaign.TemplateDescription.MaximumCharacters;
            NewCampaign.TemplateDescription.MinimumCharacters = addcampaign.TemplateDescription.MinimumCharacters;
            NewCampaign.TemplateDescription.Value = addcampaign.TemplateDescription.Value;
            NewCampaign.TemplateDescription.Key = addcampaign.TemplateDescription.Key;
            NewCampaign.TemplateDescription.OptionListDefined = addcampaign.TemplateDescription.OptionListDefined;
            NewCampaign.TemplateDescription.OptionListExclusive = addcampaign.TemplateDescription.OptionListExclusive;
            NewCampaign.TemplateDescription.Mandatory = addcampaign.TemplateDescription.Mandatory;
            NewCampaign.TemplateDescription.OptionListId = addcampaign.TemplateDescription.OptionListId;
            NewCampaign.TemplateDescription.ResourceId = addcampaign.TemplateDescription.ResourceId;
            NewCampaign.TemplateDescription.Modifiable = addcampaign.TemplateDescription.Modifiable;
            NewCampaign.TemplateDescription.FieldLabel = addcampaign.TemplateDescription.FieldLabel;
            NewCampaign.TemplateDescription.FieldName = addcampaign.TemplateDescription.FieldName;
            NewCampaign.TemplateDescription.Tag = addcampaign.TemplateDescription.Tag;
            // ModifiedBy is the last text-shaped group. Like Creator and Owner, it brings the
            // user-key flags along unchecked.
            NewCampaign.ModifiedBy.MustBeUserOrGroupKey = addcampaign.ModifiedBy.MustBeUserOrGroupKey;
            NewCampaign.ModifiedBy.MustBeUserKey = addcampaign.ModifiedBy.MustBeUserKey;
            NewCampaign.ModifiedBy.MaximumCharacters = addcampaign.ModifiedBy.MaximumCharacters;
            NewCampaign.ModifiedBy.MinimumCharacters = addcampaign.ModifiedBy.MinimumCharacters;
            NewCampaign.ModifiedBy.Value = addcampaign.ModifiedBy.Value;
            NewCampaign.ModifiedBy.Key = addcampaign.ModifiedBy.Key;
            NewCampaign.ModifiedBy.OptionListDefined = addcampaign.ModifiedBy.OptionListDefined;
            NewCampaign.ModifiedBy.OptionListExclusive = addcampaign.ModifiedBy.OptionListExclusive;
            NewCampaign.ModifiedBy.Mandatory = addcampaign.ModifiedBy.Mandatory;
            NewCampaign.ModifiedBy.OptionListId = addcampaign.ModifiedBy.OptionListId;
            NewCampaign.ModifiedBy.ResourceId = addcampaign.ModifiedBy.ResourceId;
            NewCampaign.ModifiedBy.Modifiable = addcampaign.ModifiedBy.Modifiable;
            NewCampaign.ModifiedBy.FieldLabel = addcampaign.ModifiedBy.FieldLabel;
            NewCampaign.ModifiedBy.FieldName = addcampaign.ModifiedBy.FieldName;
            NewCampaign.ModifiedBy.Tag = addcampaign.ModifiedBy.Tag;
            // LastUpdateDate is the fifth and last date group, copied in the same order as
            // StartDate.
            NewCampaign.LastUpdateDate.NullPossible = addcampaign.LastUpdateDate.NullPossible;
            NewCampaign.LastUpdateDate.TimeValue = addcampaign.LastUpdateDate.TimeValue;
            NewCampaign.LastUpdateDate.DateValue = addcampaign.LastUpdateDate.DateValue;
            NewCampaign.LastUpdateDate.Value = addcampaign.LastUpdateDate.Value;
            // As with the other four date fields, the pattern comes from the static member, so all
            // five returned date fields share it.
            NewCampaign.LastUpdateDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCampaign.LastUpdateDate.Key = addcampaign.LastUpdateDate.Key;
            NewCampaign.LastUpdateDate.OptionListDefined = addcampaign.LastUpdateDate.OptionListDefined;
            NewCampaign.LastUpdateDate.OptionListExclusive = addcampaign.LastUpdateDate.OptionListExclusive;
            NewCampaign.LastUpdateDate.Mandatory = addcampaign.LastUpdateDate.Mandatory;
            NewCampaign.LastUpdateDate.OptionListId = addcampaign.LastUpdateDate.OptionListId;
            NewCampaign.LastUpdateDate.ResourceId = addcampaign.LastUpdateDate.ResourceId;
            NewCampaign.LastUpdateDate.Modifiable = addcampaign.LastUpdateDate.Modifiable;
            NewCampaign.LastUpdateDate.FieldLabel = addcampaign.LastUpdateDate.FieldLabel;
            NewCampaign.LastUpdateDate.FieldName = addcampaign.LastUpdateDate.FieldName;
            NewCampaign.LastUpdateDate.Tag = addcampaign.LastUpdateDate.Tag;
            // The campaign-level Key is the final assignment. Once it runs, every group has been
            // copied. If an exception occurs earlier, NewCampaign is left holding only the groups
            // copied before it, so callers should check the return value before using the
            // campaign.
            NewCampaign.Key = addcampaign.Key;
        }
        catch (MxException e)
        {
            // Only the failure flag changes here. NewCampaign is left as it was: null if the
            // constructor threw, otherwise the partly filled object.
            retval = false;
            // build error return type
            errMsg = new ErrorMessage();
            // The exception's ErrorDetail becomes the returned Detail, so the caller receives the
            // library's own detail text rather than a message composed here.
            errMsg.Detail = e.ErrorDetail;
            // ErrorMessage maps to Message; the exception object itself is not sent back, only
            // these two values.
            errMsg.Message = e.ErrorMessage;
        }
        // True means the whole copy finished. False means an MxException was caught and errMsg is
        // set. In that case NewCampaign is either null or only partly copied, depending on where
        // the exception was thrown.
        return retval;
    }

}
