/*
 * Lists campaigns as an ASP.NET web method. A login string is turned into campaign access through
 * an AddressBookMaster, a list is read with the caller's search string and record limit, and each
 * returned campaign is copied field by field into a new Campaign array that goes back through the
 * ref parameter. Each copied field carries its value and its settings: key, option list, limits,
 * mandatory and modifiable flags, label, name and tag. The bool result tells success. An
 * MxException becomes a false result with an ErrorMessage; any other exception is not caught here
 * and leaves the method.
 */
using Valraria.Data;

public partial class ValrariaWebServiceData :
        System.Web.Services.WebService
{
    /// <summary>
    /// Marking the method as a web method exposes it through the service. ReturnValue is a ref
    /// parameter, so the caller's array is both passed in and passed back. It is replaced only once
    /// ReadList has returned. errMsg is an out parameter and is set on every path that returns
    /// normally.
    /// </summary>
    [System.Web.Services.WebMethod]   
    public bool CampaignAccessReadList(string sLoginString, string sSearchString, int iMaxRecords, ref Campaign[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success. Only the MxException handler below sets it to false, so any run that
        // reaches the return without that handler reports true, an empty result included.
        bool bRet = true;
        // The out parameter must be assigned before any return. A null errMsg together with a true
        // result is how success is reported; on failure it is replaced by a filled ErrorMessage.
        errMsg = null;

        // The try covers getting the master, building the access object, reading the list and the
        // whole copy loop. An MxException from any of these ends the work at that point. If it
        // comes before the array is made, ReturnValue still holds what the caller sent. If it
        // comes during the loop, ReturnValue holds the new array with only the elements copied so
        // far.
        try
        {
            // The master comes from this service's GetAddressBookMaster helper, called anew on
            // each request. The campaign access for this login is then built from it.
            AddressBookMaster abm = GetAddressBookMaster();
            // The login string is passed on unchanged. It is the kind of string that
            // AddressBookMaster's Login methods return for an open session, and it picks the
            // address book and user that the campaigns are read for.
            CampaignAccess campaignAccess = abm.CreateCampaignAccess(sLoginString);
            // The flag is switched off before ReadList so that it is in effect for that read. The
            // FieldLabel assignments below still copy whatever each field holds after the read
            // with this setting.
            campaignAccess.PopulateFieldLabels = false;
            // The search string and record limit go straight to ReadList. Nothing here checks for
            // an empty or null search string or for a zero or negative limit; how those are
            // handled is up to CampaignAccess.
            CampaignList cl = campaignAccess.ReadList(sSearchString, iMaxRecords);
            // The array is sized to the list, one element per campaign. When the list is empty the
            // array has length zero, the loop body never runs, and the method returns true with an
            // empty array.
            ReturnValue = new Campaign[cl.Count];
            // The same index is used on both sides, so the array keeps the list's order. For
            // example, cl[2] is copied into ReturnValue[2].
            for (int i = 0; i < cl.Count; i++)
            {
                // Each element is a new Campaign. The lines below set the properties of its field
                // objects one at a time, copying from cl[i]. They do not put cl[i]'s field objects
                // into it.
                ReturnValue[i] = new Campaign();
                // Text-field pattern, used for CampaignId and for every other text field below. It
                // copies 15 properties: the two user/group key flags, the character limits, Value,
                // Key, the option list settings, Mandatory, ResourceId, Modifiable, FieldLabel,
                // FieldName and Tag.
                ReturnValue[i].CampaignId.MustBeUserOrGroupKey = cl[i].CampaignId.MustBeUserOrGroupKey;
                ReturnValue[i].CampaignId.MustBeUserKey = cl[i].CampaignId.MustBeUserKey;
                ReturnValue[i].CampaignId.MaximumCharacters = cl[i].CampaignId.MaximumCharacters; 
                ReturnValue[i].CampaignId.MinimumCharacters = cl[i].CampaignId.MinimumCharacters;
                // The field's Value and its own Key are copied separately. This field Key is not
                // the campaign's record Key, which is assigned once, at the end of the loop body.
                ReturnValue[i].CampaignId.Value = cl[i].CampaignId.Value;
                ReturnValue[i].CampaignId.Key = cl[i].CampaignId.Key;
                ReturnValue[i].CampaignId.OptionListDefined = cl[i].CampaignId.OptionListDefined;
                ReturnValue[i].CampaignId.OptionListExclusive = cl[i].CampaignId.OptionListExclusive;
                ReturnValue[i].CampaignId.Mandatory = cl[i].CampaignId.Mandatory;
                ReturnValue[i].CampaignId.OptionListId = cl[i].CampaignId.OptionListId;
                ReturnValue[i].CampaignId.ResourceId = cl[i].CampaignId.ResourceId;
                ReturnValue[i].CampaignId.Modifiable = cl[i].CampaignId.Modifiable;
                ReturnValue[i].CampaignId.FieldLabel = cl[i].CampaignId.FieldLabel;
                ReturnValue[i].CampaignId.FieldName = cl[i].CampaignId.FieldName;
                ReturnValue[i].CampaignId.Tag = cl[i].CampaignId.Tag;
                // Name is copied with the same 15-property text pattern as CampaignId, in the same
                // order.
                ReturnValue[i].Name.MustBeUserOrGroupKey = cl[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = cl[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = cl[i].Name.MaximumCharacters; 
                ReturnValue[i].Name.MinimumCharacters = cl[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = cl[i].Name.Value;
                ReturnValue[i].Name.Key = cl[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = cl[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = cl[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = cl[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = cl[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = cl[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = cl[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = cl[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = cl[i].Name.FieldName;
                ReturnValue[i].Name.Tag = cl[i].Name.Tag;
                // Description uses the same text pattern as Name and CampaignId.
                ReturnValue[i].Description.MustBeUserOrGroupKey = cl[i].Description.MustBeUserOrGroupKey;
                ReturnValue[i].Description.MustBeUserKey = cl[i].Description.MustBeUserKey;
                ReturnValue[i].Description.MaximumCharacters = cl[i].Description.MaximumCharacters; 
                ReturnValue[i].Description.MinimumCharacters = cl[i].Description.MinimumCharacters;
                ReturnValue[i].Description.Value = cl[i].Description.Value;
                ReturnValue[i].Description.Key = cl[i].Description.Key;
                ReturnValue[i].Description.OptionListDefined = cl[i].Description.OptionListDefined;
                ReturnValue[i].Description.OptionListExclusive = cl[i].Description.OptionListExclusive;
                ReturnValue[i].Description.Mandatory = cl[i].Description.Mandatory;
                ReturnValue[i].Description.OptionListId = cl[i].Description.OptionListId;
                ReturnValue[i].Description.ResourceId = cl[i].Description.ResourceId;
                ReturnValue[i].Description.Modifiable = cl[i].Description.Modifiable;
                ReturnValue[i].Description.FieldLabel = cl[i].Description.FieldLabel;
                ReturnValue[i].Description.FieldName = cl[i].Description.FieldName;
                ReturnValue[i].Description.Tag = cl[i].Description.Tag;
                // Numeric pattern for Status, also used for Type. It copies 13 properties: Value
                // and its maximum and minimum values first, then the shared key, option list,
                // flag, label, name and tag settings. It has none of the user-key flags or
                // character limits that the text fields carry.
                ReturnValue[i].Status.Value = cl[i].Status.Value;
                ReturnValue[i].Status.MaximumValue = cl[i].Status.MaximumValue; 
                ReturnValue[i].Status.MinimumValue = cl[i].Status.MinimumValue;
                ReturnValue[i].Status.Key = cl[i].Status.Key;
                ReturnValue[i].Status.OptionListDefined = cl[i].Status.OptionListDefined;
                ReturnValue[i].Status.OptionListExclusive = cl[i].Status.OptionListExclusive;
                ReturnValue[i].Status.Mandatory = cl[i].Status.Mandatory;
                ReturnValue[i].Status.OptionListId = cl[i].Status.OptionListId;
                ReturnValue[i].Status.ResourceId = cl[i].Status.ResourceId;
                ReturnValue[i].Status.Modifiable = cl[i].Status.Modifiable;
                ReturnValue[i].Status.FieldLabel = cl[i].Status.FieldLabel;
                ReturnValue[i].Status.FieldName = cl[i].Status.FieldName;
                ReturnValue[i].Status.Tag = cl[i].Status.Tag;
                // Date pattern, used by StartDate and the other date fields. Modifiable comes
                // first here, followed by NullPossible, the separate time and date values, and the
                // combined Value.
                ReturnValue[i].StartDate.Modifiable = cl[i].StartDate.Modifiable;
                ReturnValue[i].StartDate.NullPossible = cl[i].StartDate.NullPossible;
                ReturnValue[i].StartDate.TimeValue = cl[i].StartDate.TimeValue;
                ReturnValue[i].StartDate.DateValue = cl[i].StartDate.DateValue;
                ReturnValue[i].StartDate.Value = cl[i].StartDate.Value;
                // The date pattern is not taken from cl[i]. Every date field gets the static
                // Valraria.Data.MxDateTime.MxDateTimePattern, so all returned dates share the one
                // pattern whatever the source field held.
                ReturnValue[i].StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].StartDate.Key = cl[i].StartDate.Key;
                ReturnValue[i].StartDate.OptionListDefined = cl[i].StartDate.OptionListDefined;
                ReturnValue[i].StartDate.OptionListExclusive = cl[i].StartDate.OptionListExclusive;
                ReturnValue[i].StartDate.Mandatory = cl[i].StartDate.Mandatory;
                ReturnValue[i].StartDate.OptionListId = cl[i].StartDate.OptionListId;
                ReturnValue[i].StartDate.ResourceId = cl[i].StartDate.ResourceId;
                ReturnValue[i].StartDate.FieldLabel = cl[i].StartDate.FieldLabel;
                ReturnValue[i].StartDate.FieldName = cl[i].StartDate.FieldName;
                ReturnValue[i].StartDate.Tag = cl[i].StartDate.Tag;
                // CompletionDate uses the same date pattern as StartDate, with the pattern again
                // taken from MxDateTime.
                ReturnValue[i].CompletionDate.Modifiable = cl[i].CompletionDate.Modifiable;
                ReturnValue[i].CompletionDate.NullPossible = cl[i].CompletionDate.NullPossible;
                ReturnValue[i].CompletionDate.TimeValue = cl[i].CompletionDate.TimeValue;
                ReturnValue[i].CompletionDate.DateValue = cl[i].CompletionDate.DateValue;
                ReturnValue[i].CompletionDate.Value = cl[i].CompletionDate.Value;
                ReturnValue[i].CompletionDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].CompletionDate.Key = cl[i].CompletionDate.Key;
                ReturnValue[i].CompletionDate.OptionListDefined = cl[i].CompletionDate.OptionListDefined;
                ReturnValue[i].CompletionDate.OptionListExclusive = cl[i].CompletionDate.OptionListExclusive;
                ReturnValue[i].CompletionDate.Mandatory = cl[i].CompletionDate.Mandatory;
                ReturnValue[i].CompletionDate.OptionListId = cl[i].CompletionDate.OptionListId;
                ReturnValue[i].CompletionDate.ResourceId = cl[i].CompletionDate.ResourceId;
                ReturnValue[i].CompletionDate.FieldLabel = cl[i].CompletionDate.FieldLabel;
                ReturnValue[i].CompletionDate.FieldName = cl[i].CompletionDate.FieldName;
                ReturnValue[i].CompletionDate.Tag = cl[i].CompletionDate.Tag;
                // CreationDate uses the date pattern and the shared MxDateTime pattern.
                ReturnValue[i].CreationDate.Modifiable = cl[i].CreationDate.Modifiable;
                ReturnValue[i].CreationDate.NullPossible = cl[i].CreationDate.NullPossible;
                ReturnValue[i].CreationDate.TimeValue = cl[i].CreationDate.TimeValue;
                ReturnValue[i].CreationDate.DateValue = cl[i].CreationDate.DateValue;
                ReturnValue[i].CreationDate.Value = cl[i].CreationDate.Value;
                ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].CreationDate.Key = cl[i].CreationDate.Key;
                ReturnValue[i].CreationDate.OptionListDefined = cl[i].CreationDate.OptionListDefined;
                ReturnValue[i].CreationDate.OptionListExclusive = cl[i].CreationDate.OptionListExclusive;
                ReturnValue[i].CreationDate.Mandatory = cl[i].CreationDate.Mandatory;
                ReturnValue[i].CreationDate.OptionListId = cl[i].CreationDate.OptionListId;
                ReturnValue[i].CreationDate.ResourceId = cl[i].CreationDate.ResourceId;
                ReturnValue[i].CreationDate.FieldLabel = cl[i].CreationDate.FieldLabel;
                ReturnValue[i].CreationDate.FieldName = cl[i].CreationDate.FieldName;
                ReturnValue[i].CreationDate.Tag = cl[i].CreationDate.Tag;
                // LastModifyDate uses the date pattern. It is a separate field from
                // LastUpdateDate, which is copied near the end of the loop body.
                ReturnValue[i].LastModifyDate.Modifiable = cl[i].LastModifyDate.Modifiable;
                ReturnValue[i].LastModifyDate.NullPossible = cl[i].LastModifyDate.NullPossible;
                ReturnValue[i].LastModifyDate.TimeValue = cl[i].LastModifyDate.TimeValue;
                ReturnValue[i].LastModifyDate.DateValue = cl[i].LastModifyDate.DateValue;
                ReturnValue[i].LastModifyDate.Value = cl[i].LastModifyDate.Value;
                ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].LastModifyDate.Key = cl[i].LastModifyDate.Key;
                ReturnValue[i].LastModifyDate.OptionListDefined = cl[i].LastModifyDate.OptionListDefined;
                ReturnValue[i].LastModifyDate.OptionListExclusive = cl[i].LastModifyDate.OptionListExclusive;
                ReturnValue[i].LastModifyDate.Mandatory = cl[i].LastModifyDate.Mandatory;
                ReturnValue[i].LastModifyDate.OptionListId = cl[i].LastModifyDate.OptionListId;
                ReturnValue[i].LastModifyDate.ResourceId = cl[i].LastModifyDate.ResourceId;
                ReturnValue[i].LastModifyDate.FieldLabel = cl[i].LastModifyDate.FieldLabel;
                ReturnValue[i].LastModifyDate.FieldName = cl[i].LastModifyDate.FieldName;
                ReturnValue[i].LastModifyDate.Tag = cl[i].LastModifyDate.Tag;
                // TemplateName uses the 15-property text pattern.
                ReturnValue[i].TemplateName.MustBeUserOrGroupKey = cl[i].TemplateName.MustBeUserOrGroupKey;
                ReturnValue[i].TemplateName.MustBeUserKey = cl[i].TemplateName.MustBeUserKey;
                ReturnValue[i].TemplateName.MaximumCharacters = cl[i].TemplateName.MaximumCharacters; 
                ReturnValue[i].TemplateName.MinimumCharacters = cl[i].TemplateName.MinimumCharacters;
                ReturnValue[i].TemplateName.Value = cl[i].TemplateName.Value;
                ReturnValue[i].TemplateName.Key = cl[i].TemplateName.Key;
                ReturnValue[i].TemplateName.OptionListDefined = cl[i].TemplateName.OptionListDefined;
                ReturnValue[i].TemplateName.OptionListExclusive = cl[i].TemplateName.OptionListExclusive;
                ReturnValue[i].TemplateName.Mandatory = cl[i].TemplateName.Mandatory;
                ReturnValue[i].TemplateName.OptionListId = cl[i].TemplateName.OptionListId;
                ReturnValue[i].TemplateName.ResourceId = cl[i].TemplateName.ResourceId;
                ReturnValue[i].TemplateName.Modifiable = cl[i].TemplateName.Modifiable;
                ReturnValue[i].TemplateName.FieldLabel = cl[i].TemplateName.FieldLabel;
                ReturnValue[i].TemplateName.FieldName = cl[i].TemplateName.FieldName;
                ReturnValue[i].TemplateName.Tag = cl[i].TemplateName.Tag;
                // Creator uses the text pattern. Its MustBeUserKey and MustBeUserOrGroupKey flags
                // are copied as they stand, so the returned field carries the same key rules as
                // the listed one.
                ReturnValue[i].Creator.MustBeUserOrGroupKey = cl[i].Creator.MustBeUserOrGroupKey;
                ReturnValue[i].Creator.MustBeUserKey = cl[i].Creator.MustBeUserKey;
                ReturnValue[i].Creator.MaximumCharacters = cl[i].Creator.MaximumCharacters; 
                ReturnValue[i].Creator.MinimumCharacters = cl[i].Creator.MinimumCharacters;
                ReturnValue[i].Creator.Value = cl[i].Creator.Value;
                ReturnValue[i].Creator.Key = cl[i].Creator.Key;
                ReturnValue[i].Creator.OptionListDefined = cl[i].Creator.OptionListDefined;
                ReturnValue[i].Creator.OptionListExclusive = cl[i].Creator.OptionListExclusive;
                ReturnValue[i].Creator.Mandatory = cl[i].Creator.Mandatory;
                ReturnValue[i].Creator.OptionListId = cl[i].Creator.OptionListId;
                ReturnValue[i].Creator.ResourceId = cl[i].Creator.ResourceId;
                ReturnValue[i].Creator.Modifiable = cl[i].Creator.Modifiable;
                ReturnValue[i].Creator.FieldLabel = cl[i].Creator.FieldLabel;
                ReturnValue[i].Creator.FieldName = cl[i].Creator.FieldName;
                ReturnValue[i].Creator.Tag = cl[i].Creator.Tag;
                // Owner uses the text pattern, including both user-key flags.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = cl[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = cl[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = cl[i].Owner.MaximumCharacters; 
                ReturnValue[i].Owner.MinimumCharacters = cl[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = cl[i].Owner.Value;
                ReturnValue[i].Owner.Key = cl[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = cl[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = cl[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = cl[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = cl[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = cl[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = cl[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = cl[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = cl[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = cl[i].Owner.Tag;
                // Decimal pattern for Budget, also used for ForecastRevenue. It copies
                // DecimalPlaces and the maximum and minimum values before Value, then the shared
                // settings. This makes 14 properties, with no character limits.
                ReturnValue[i].Budget.DecimalPlaces = cl[i].Budget.DecimalPlaces; 
                ReturnValue[i].Budget.MaximumValue = cl[i].Budget.MaximumValue; 
                ReturnValue[i].Budget.MinimumValue = cl[i].Budget.MinimumValue;
                ReturnValue[i].Budget.Value = cl[i].Budget.Value;
                ReturnValue[i].Budget.Key = cl[i].Budget.Key;
                ReturnValue[i].Budget.OptionListDefined = cl[i].Budget.OptionListDefined;
                ReturnValue[i].Budget.OptionListExclusive = cl[i].Budget.OptionListExclusive;
                ReturnValue[i].Budget.Mandatory = cl[i].Budget.Mandatory;
                ReturnValue[i].Budget.OptionListId = cl[i].Budget.OptionListId;
                ReturnValue[i].Budget.ResourceId = cl[i].Budget.ResourceId;
                ReturnValue[i].Budget.Modifiable = cl[i].Budget.Modifiable;
                ReturnValue[i].Budget.FieldLabel = cl[i].Budget.FieldLabel;
                ReturnValue[i].Budget.FieldName = cl[i].Budget.FieldName;
                ReturnValue[i].Budget.Tag = cl[i].Budget.Tag;
                // ForecastRevenue uses the same decimal pattern as Budget.
                ReturnValue[i].ForecastRevenue.DecimalPlaces = cl[i].ForecastRevenue.DecimalPlaces; 
                ReturnValue[i].ForecastRevenue.MaximumValue = cl[i].ForecastRevenue.MaximumValue; 
                ReturnValue[i].ForecastRevenue.MinimumValue = cl[i].ForecastRevenue.MinimumValue;
                ReturnValue[i].ForecastRevenue.Value = cl[i].ForecastRevenue.Value;
                ReturnValue[i].ForecastRevenue.Key = cl[i].ForecastRevenue.Key;
                ReturnValue[i].ForecastRevenue.OptionListDefined = cl[i].ForecastRevenue.OptionListDefined;
                ReturnValue[i].ForecastRevenue.OptionListExclusive = cl[i].ForecastRevenue.OptionListExclusive;
                ReturnValue[i].ForecastRevenue.Mandatory = cl[i].ForecastRevenue.Mandatory;
                ReturnValue[i].ForecastRevenue.OptionListId = cl[i].ForecastRevenue.OptionListId;
                ReturnValue[i].ForecastRevenue.ResourceId = cl[i].ForecastRevenue.ResourceId;
                ReturnValue[i].ForecastRevenue.Modifiable = cl[i].ForecastRevenue.Modifiable;
                ReturnValue[i].ForecastRevenue.FieldLabel = cl[i].ForecastRevenue.FieldLabel;
                ReturnValue[i].ForecastRevenue.FieldName = cl[i].ForecastRevenue.FieldName;
                ReturnValue[i].ForecastRevenue.Tag = cl[i].ForecastRevenue.Tag;
                // Type uses the numeric pattern of Status.
                ReturnValue[i].Type.Value = cl[i].Type.Value;
                ReturnValue[i].Type.MaximumValue = cl[i].Type.MaximumValue; 
                ReturnValue[i].Type.MinimumValue = cl[i].Type.MinimumValue;
                ReturnValue[i].Type.Key = cl[i].Type.Key;
                ReturnValue[i].Type.OptionListDefined = cl[i].Type.OptionListDefined;
                ReturnValue[i].Type.OptionListExclusive = cl[i].Type.OptionListExclusive;
                ReturnValue[i].Type.Mandatory = cl[i].Type.Mandatory;
                ReturnValue[i].Type.OptionListId = cl[i].Type.OptionListId;
                ReturnValue[i].Type.ResourceId = cl[i].Type.ResourceId;
                ReturnValue[i].Type.Modifiable = cl[i].Type.Modifiable;
                ReturnValue[i].Type.FieldLabel = cl[i].Type.FieldLabel;
                ReturnValue[i].Type.FieldName = cl[i].Type.FieldName;
                ReturnValue[i].Type.Tag = cl[i].Type.Tag;
                // TypeName is copied on its own with the text pattern. Nothing here checks it
                // against Type; each is passed on exactly as the list holds it.
                ReturnValue[i].TypeName.MustBeUserOrGroupKey = cl[i].TypeName.MustBeUserOrGroupKey;
                ReturnValue[i].TypeName.MustBeUserKey = cl[i].TypeName.MustBeUserKey;
                ReturnValue[i].TypeName.MaximumCharacters = cl[i].TypeName.MaximumCharacters; 
                ReturnValue[i].TypeName.MinimumCharacters = cl[i].TypeName.MinimumCharacters;
                ReturnValue[i].TypeName.Value = cl[i].TypeName.Value;
                ReturnValue[i].TypeName.Key = cl[i].TypeName.Key;
                ReturnValue[i].TypeName.OptionListDefined = cl[i].TypeName.OptionListDefined;
                ReturnValue[i].TypeName.OptionListExclusive = cl[i].TypeName.OptionListExclusive;
                ReturnValue[i].TypeName.Mandatory = cl[i].TypeName.Mandatory;
                ReturnValue[i].TypeName.OptionListId = cl[i].TypeName.OptionListId;
                ReturnValue[i].TypeName.ResourceId = cl[i].TypeName.ResourceId;
                ReturnValue[i].TypeName.Modifiable = cl[i].TypeName.Modifiable;
                ReturnValue[i].TypeName.FieldLabel = cl[i].TypeName.FieldLabel;
                ReturnValue[i].TypeName.FieldName = cl[i].TypeName.FieldName;
                ReturnValue[i].TypeName.Tag = cl[i].TypeName.Tag;
                // StatusName is copied with the text pattern and, like TypeName, is independent of
                // the numeric Status above.
                ReturnValue[i].StatusName.MustBeUserOrGroupKey = cl[i].StatusName.MustBeUserOrGroupKey;
                ReturnValue[i].StatusName.MustBeUserKey = cl[i].StatusName.MustBeUserKey;
                ReturnValue[i].StatusName.MaximumCharacters = cl[i].StatusName.MaximumCharacters; 
                ReturnValue[i].StatusName.MinimumCharacters = cl[i].StatusName.MinimumCharacters;
                ReturnValue[i].StatusName.Value = cl[i].StatusName.Value;
                ReturnValue[i].StatusName.Key = cl[i].StatusName.Key;
                ReturnValue[i].StatusName.OptionListDefined = cl[i].StatusName.OptionListDefined;
                ReturnValue[i].StatusName.OptionListExclusive = cl[i].StatusName.OptionListExclusive;
                ReturnValue[i].StatusName.Mandatory = cl[i].StatusName.Mandatory;
                ReturnValue[i].StatusName.OptionListId = cl[i].StatusName.OptionListId;
                ReturnValue[i].StatusName.ResourceId = cl[i].StatusName.ResourceId;
                ReturnValue[i].StatusName.Modifiable = cl[i].StatusName.Modifiable;
                ReturnValue[i].StatusName.FieldLabel = cl[i].StatusName.FieldLabel;
                ReturnValue[i].StatusName.FieldName = cl[i].StatusName.FieldName;
                ReturnValue[i].StatusName.Tag = cl[i].StatusName.Tag;
                // TemplateDuration goes through the text pattern, so its value travels as the text
                // field's Value with character limits.
                ReturnValue[i].TemplateDuration.MustBeUserOrGroupKey = cl[i].TemplateDuration.MustBeUserOrGroupKey;
                ReturnValue[i].TemplateDuration.MustBeUserKey = cl[i].TemplateDuration.MustBeUserKey;
                ReturnValue[i].TemplateDuration.MaximumCharacters = cl[i].TemplateDuration.MaximumCharacters; 
                ReturnValue[i].TemplateDuration.MinimumCharacters = cl[i].TemplateDuration.MinimumCharacters;
                ReturnValue[i].TemplateDuration.Value = cl[i].TemplateDuration.Value;
                ReturnValue[i].TemplateDuration.Key = cl[i].TemplateDuration.Key;
                ReturnValue[i].TemplateDuration.OptionListDefined = cl[i].TemplateDuration.OptionListDefined;
                ReturnValue[i].TemplateDuration.OptionListExclusive = cl[i].TemplateDuration.OptionListExclusive;
                ReturnValue[i].TemplateDuration.Mandatory = cl[i].TemplateDuration.Mandatory;
                ReturnValue[i].TemplateDuration.OptionListId = cl[i].TemplateDuration.OptionListId;
                ReturnValue[i].TemplateDuration.ResourceId = cl[i].TemplateDuration.ResourceId;
                ReturnValue[i].TemplateDuration.Modifiable = cl[i].TemplateDuration.Modifiable;
                ReturnValue[i].TemplateDuration.FieldLabel = cl[i].TemplateDuration.FieldLabel;
                ReturnValue[i].TemplateDuration.FieldName = cl[i].TemplateDuration.FieldName;
                ReturnValue[i].TemplateDuration.Tag = cl[i].TemplateDuration.Tag;
                // TemplateDescription uses the text pattern.
                ReturnValue[i].TemplateDescription.MustBeUserOrGroupKey = cl[i].TemplateDescription.MustBeUserOrGroupKey;
                ReturnValue[i].TemplateDescription.MustBeUserKey = cl[i].TemplateDescription.MustBeUserKey;
                ReturnValue[i].TemplateDescription.MaximumCharacters = cl[i].TemplateDescription.MaximumCharacters; 
                ReturnValue[i].TemplateDescription.MinimumCharacters = cl[i].TemplateDescription.MinimumCharacters;
                ReturnValue[i].TemplateDescription.Value = cl[i].TemplateDescription.Value;
                ReturnValue[i].TemplateDescription.Key = cl[i].TemplateDescription.Key;
                ReturnValue[i].TemplateDescription.OptionListDefined = cl[i].TemplateDescription.OptionListDefined;
                ReturnValue[i].TemplateDescription.OptionListExclusive = cl[i].TemplateDescription.OptionListExclusive;
                ReturnValue[i].TemplateDescription.Mandatory = cl[i].TemplateDescription.Mandatory;
                ReturnValue[i].TemplateDescription.OptionListId = cl[i].TemplateDescription.OptionListId;
                ReturnValue[i].TemplateDescription.ResourceId = cl[i].TemplateDescription.ResourceId;
                ReturnValue[i].TemplateDescription.Modifiable = cl[i].TemplateDescription.Modifiable;
                ReturnValue[i].TemplateDescription.FieldLabel = cl[i].TemplateDescription.FieldLabel;
                ReturnValue[i].TemplateDescription.FieldName = cl[i].TemplateDescription.FieldName;
                ReturnValue[i].TemplateDescription.Tag = cl[i].TemplateDescription.Tag;
                // ModifiedBy uses the text pattern, including both user-key flags.
                ReturnValue[i].ModifiedBy.MustBeUserOrGroupKey = cl[i].ModifiedBy.MustBeUserOrGroupKey;
                ReturnValue[i].ModifiedBy.MustBeUserKey = cl[i].ModifiedBy.MustBeUserKey;
                ReturnValue[i].ModifiedBy.MaximumCharacters = cl[i].ModifiedBy.MaximumCharacters; 
                ReturnValue[i].ModifiedBy.MinimumCharacters = cl[i].ModifiedBy.MinimumCharacters;
                ReturnValue[i].ModifiedBy.Value = cl[i].ModifiedBy.Value;
                ReturnValue[i].ModifiedBy.Key = cl[i].ModifiedBy.Key;
                ReturnValue[i].ModifiedBy.OptionListDefined = cl[i].ModifiedBy.OptionListDefined;
                ReturnValue[i].ModifiedBy.OptionListExclusive = cl[i].ModifiedBy.OptionListExclusive;
                ReturnValue[i].ModifiedBy.Mandatory = cl[i].ModifiedBy.Mandatory;
                ReturnValue[i].ModifiedBy.OptionListId = cl[i].ModifiedBy.OptionListId;
                ReturnValue[i].ModifiedBy.ResourceId = cl[i].ModifiedBy.ResourceId;
                ReturnValue[i].ModifiedBy.Modifiable = cl[i].ModifiedBy.Modifiable;
                ReturnValue[i].ModifiedBy.FieldLabel = cl[i].ModifiedBy.FieldLabel;
                ReturnValue[i].ModifiedBy.FieldName = cl[i].ModifiedBy.FieldName;
                ReturnValue[i].ModifiedBy.Tag = cl[i].ModifiedBy.Tag;
                // LastUpdateDate is the last date field. Like the others, it gets the shared
                // MxDateTime pattern instead of the source field's.
                ReturnValue[i].LastUpdateDate.Modifiable = cl[i].LastUpdateDate.Modifiable;
                ReturnValue[i].LastUpdateDate.NullPossible = cl[i].LastUpdateDate.NullPossible;
                ReturnValue[i].LastUpdateDate.TimeValue = cl[i].LastUpdateDate.TimeValue;
                ReturnValue[i].LastUpdateDate.DateValue = cl[i].LastUpdateDate.DateValue;
                ReturnValue[i].LastUpdateDate.Value = cl[i].LastUpdateDate.Value;
                ReturnValue[i].LastUpdateDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].LastUpdateDate.Key = cl[i].LastUpdateDate.Key;
                ReturnValue[i].LastUpdateDate.OptionListDefined = cl[i].LastUpdateDate.OptionListDefined;
                ReturnValue[i].LastUpdateDate.OptionListExclusive = cl[i].LastUpdateDate.OptionListExclusive;
                ReturnValue[i].LastUpdateDate.Mandatory = cl[i].LastUpdateDate.Mandatory;
                ReturnValue[i].LastUpdateDate.OptionListId = cl[i].LastUpdateDate.OptionListId;
                ReturnValue[i].LastUpdateDate.ResourceId = cl[i].LastUpdateDate.ResourceId;
                ReturnValue[i].LastUpdateDate.FieldLabel = cl[i].LastUpdateDate.FieldLabel;
                ReturnValue[i].LastUpdateDate.FieldName = cl[i].LastUpdateDate.FieldName;
                ReturnValue[i].LastUpdateDate.Tag = cl[i].LastUpdateDate.Tag;
                // The campaign's record Key is copied last, after all field-level Keys. It
                // identifies the record, whereas each field object above carries a Key of its own.
                ReturnValue[i].Key = cl[i].Key;
            }
        }
        catch (MxException x)
        {
            // Only MxException is turned into a result here. After this, bRet is false, and
            // ReturnValue is left as described at the start of the try.
            bRet = false;
            // A new ErrorMessage replaces the null set at the start, so a caller can check errMsg
            // or the bool result.
            errMsg = new ErrorMessage();
            // The exception's detail and message are copied into the ErrorMessage's matching
            // properties unchanged.
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }

        // This returns true when no MxException was caught and false when one was.
        return bRet; 
    }
    
}
