/*
 * Exposes a web-service operation that reads campaigns for one login and parent key and returns
 * them to the caller as freshly built Campaign objects. Control goes from the address-book master
 * to a per-login AbEntryAccess object and then to its ReadCampaignList call. The resulting list is
 * copied field block by field block into a new array that replaces the caller's ref argument.
 * Failures raised as MxException are turned into a false return value and an ErrorMessage, while
 * any other exception leaves the method uncaught.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Marked as a WebMethod so the ASMX runtime publishes it as a service operation. The outcome
    /// is reported in three channels: the bool result, the ReturnValue array passed by ref, and the
    /// errMsg out parameter. A caller should test the bool first. True means errMsg is null and
    /// ReturnValue holds the campaigns. False means errMsg is set and ReturnValue must not be
    /// trusted as a complete list.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessReadCampaignList(string sLoginString, string sParentKey, int iMaxRecords, ref Campaign[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success, and only the MxException handler below ever changes it to false.
        bool bRet = true;
        // C# requires an out parameter to be assigned on every path before return. Setting it here
        // covers the success path, so errMsg is null whenever the method returns true.
        errMsg = null;
        // Only MxException is caught below. Any other exception thrown inside this block,
        // including one raised while copying fields, leaves the method without a bool result or
        // errMsg being produced.
        try
        {
            // The master object is the entry point from which a login-specific access object is
            // created. Nothing from it is kept in a field, so each call to this method starts from
            // what GetAddressBookMaster returns at that moment.
            AddressBookMaster abMasterObj = GetAddressBookMaster();
            // The login string is handed over unchanged, and a new access object is created for
            // every request. If the login is rejected and this throws an MxException, ReturnValue
            // still holds whatever array the caller passed in, because it has not been replaced
            // yet.
            AbEntryAccess abAbEntryAccessObj = abMasterObj.CreateAbEntryAccess(sLoginString);
            // The flag must be set before ReadCampaignList is called so that the read runs with it
            // off. The FieldLabel values copied below are whatever that read produces with labels
            // not populated.
            abAbEntryAccessObj.PopulateFieldLabels = false; //don't want and extra calls on the server side :)

            // Neither sParentKey nor iMaxRecords is checked here. Empty, zero or negative values
            // go straight to ReadCampaignList, and how they limit or filter the list is decided
            // there. The array size below follows the Count the read returns, not iMaxRecords.
            CampaignList csCampaignListObj = abAbEntryAccessObj.ReadCampaignList(sParentKey, iMaxRecords);
            // The caller's incoming array is discarded and replaced by one sized to the list. If
            // the list is empty, this yields a zero-length array, the loop body never runs, and
            // the method returns true with errMsg null. If an MxException occurs later inside the
            // loop, this array stays partly filled: slots before the failing index are copied, and
            // later slots are null.
            ReturnValue = new Campaign[csCampaignListObj.Count];
            // Each index maps one-to-one: list entry ii is copied into ReturnValue[ii], so the
            // order of the returned campaigns matches the order produced by ReadCampaignList. Each
            // iteration performs 295 property assignments: 11 text-style blocks of 15, 5 date
            // blocks of 15, 2 integer-range blocks of 13, 2 decimal blocks of 14, and the campaign
            // Key. For example, three campaigns give 3 × 295 = 885 assignments.
            for (int ii = 0; ii < csCampaignListObj.Count; ii++)
            {
                // The assignments below write straight into CampaignId, Name and the other
                // sub-fields without creating them. They therefore rely on the Campaign
                // constructor having created every one of those sub-objects; a missing one would
                // throw at its first assignment.
                ReturnValue[ii] = new Campaign();

                // Text-style block of 15 properties: user-or-group and user key flags, character
                // limits, value, key, option-list settings, mandatory and modifiable flags,
                // resource id, label, name and tag. The properties are listed by hand, so a
                // property added to the source field type is not sent to clients until a line is
                // added to each block of this shape.
                ReturnValue[ii].CampaignId.MustBeUserOrGroupKey = csCampaignListObj[ii].CampaignId.MustBeUserOrGroupKey;
                ReturnValue[ii].CampaignId.MustBeUserKey = csCampaignListObj[ii].CampaignId.MustBeUserKey;
                ReturnValue[ii].CampaignId.MaximumCharacters = csCampaignListObj[ii].CampaignId.MaximumCharacters;
                ReturnValue[ii].CampaignId.MinimumCharacters = csCampaignListObj[ii].CampaignId.MinimumCharacters;
                ReturnValue[ii].CampaignId.Value = csCampaignListObj[ii].CampaignId.Value;
                ReturnValue[ii].CampaignId.Key = csCampaignListObj[ii].CampaignId.Key;
                ReturnValue[ii].CampaignId.OptionListDefined = csCampaignListObj[ii].CampaignId.OptionListDefined;
                ReturnValue[ii].CampaignId.OptionListExclusive = csCampaignListObj[ii].CampaignId.OptionListExclusive;
                ReturnValue[ii].CampaignId.Mandatory = csCampaignListObj[ii].CampaignId.Mandatory;
                ReturnValue[ii].CampaignId.OptionListId = csCampaignListObj[ii].CampaignId.OptionListId;
                ReturnValue[ii].CampaignId.ResourceId = csCampaignListObj[ii].CampaignId.ResourceId;
                ReturnValue[ii].CampaignId.Modifiable = csCampaignListObj[ii].CampaignId.Modifiable;
                ReturnValue[ii].CampaignId.FieldLabel = csCampaignListObj[ii].CampaignId.FieldLabel;
                ReturnValue[ii].CampaignId.FieldName = csCampaignListObj[ii].CampaignId.FieldName;
                ReturnValue[ii].CampaignId.Tag = csCampaignListObj[ii].CampaignId.Tag;

                // Name uses the same 15-property text-style copy as CampaignId. Each property is
                // read again from csCampaignListObj[ii] rather than from a cached local.
                ReturnValue[ii].Name.MustBeUserOrGroupKey = csCampaignListObj[ii].Name.MustBeUserOrGroupKey;
                ReturnValue[ii].Name.MustBeUserKey = csCampaignListObj[ii].Name.MustBeUserKey;
                ReturnValue[ii].Name.MaximumCharacters = csCampaignListObj[ii].Name.MaximumCharacters;
                ReturnValue[ii].Name.MinimumCharacters = csCampaignListObj[ii].Name.MinimumCharacters;
                ReturnValue[ii].Name.Value = csCampaignListObj[ii].Name.Value;
                ReturnValue[ii].Name.Key = csCampaignListObj[ii].Name.Key;
                ReturnValue[ii].Name.OptionListDefined = csCampaignListObj[ii].Name.OptionListDefined;
                ReturnValue[ii].Name.OptionListExclusive = csCampaignListObj[ii].Name.OptionListExclusive;
                ReturnValue[ii].Name.Mandatory = csCampaignListObj[ii].Name.Mandatory;
                ReturnValue[ii].Name.OptionListId = csCampaignListObj[ii].Name.OptionListId;
                ReturnValue[ii].Name.ResourceId = csCampaignListObj[ii].Name.ResourceId;
                ReturnValue[ii].Name.Modifiable = csCampaignListObj[ii].Name.Modifiable;
                ReturnValue[ii].Name.FieldLabel = csCampaignListObj[ii].Name.FieldLabel;
                ReturnValue[ii].Name.FieldName = csCampaignListObj[ii].Name.FieldName;
                ReturnValue[ii].Name.Tag = csCampaignListObj[ii].Name.Tag;

                // Description follows the same 15-property text-style copy. Character limits are
                // passed through as they are and are not enforced on the copied Value here.
                ReturnValue[ii].Description.MustBeUserOrGroupKey = csCampaignListObj[ii].Description.MustBeUserOrGroupKey;
                ReturnValue[ii].Description.MustBeUserKey = csCampaignListObj[ii].Description.MustBeUserKey;
                ReturnValue[ii].Description.MaximumCharacters = csCampaignListObj[ii].Description.MaximumCharacters;
                ReturnValue[ii].Description.MinimumCharacters = csCampaignListObj[ii].Description.MinimumCharacters;
                ReturnValue[ii].Description.Value = csCampaignListObj[ii].Description.Value;
                ReturnValue[ii].Description.Key = csCampaignListObj[ii].Description.Key;
                ReturnValue[ii].Description.OptionListDefined = csCampaignListObj[ii].Description.OptionListDefined;
                ReturnValue[ii].Description.OptionListExclusive = csCampaignListObj[ii].Description.OptionListExclusive;
                ReturnValue[ii].Description.Mandatory = csCampaignListObj[ii].Description.Mandatory;
                ReturnValue[ii].Description.OptionListId = csCampaignListObj[ii].Description.OptionListId;
                ReturnValue[ii].Description.ResourceId = csCampaignListObj[ii].Description.ResourceId;
                ReturnValue[ii].Description.Modifiable = csCampaignListObj[ii].Description.Modifiable;
                ReturnValue[ii].Description.FieldLabel = csCampaignListObj[ii].Description.FieldLabel;
                ReturnValue[ii].Description.FieldName = csCampaignListObj[ii].Description.FieldName;
                ReturnValue[ii].Description.Tag = csCampaignListObj[ii].Description.Tag;

                // Status uses a 13-property integer-range shape. It has Value with MaximumValue
                // and MinimumValue in place of character limits and the user-key flags, and no
                // DecimalPlaces. Value is copied as read, with no check against that range.
                ReturnValue[ii].Status.Value = csCampaignListObj[ii].Status.Value;
                ReturnValue[ii].Status.MaximumValue = csCampaignListObj[ii].Status.MaximumValue;
                ReturnValue[ii].Status.MinimumValue = csCampaignListObj[ii].Status.MinimumValue;
                ReturnValue[ii].Status.Key = csCampaignListObj[ii].Status.Key;
                ReturnValue[ii].Status.OptionListDefined = csCampaignListObj[ii].Status.OptionListDefined;
                ReturnValue[ii].Status.OptionListExclusive = csCampaignListObj[ii].Status.OptionListExclusive;
                ReturnValue[ii].Status.Mandatory = csCampaignListObj[ii].Status.Mandatory;
                ReturnValue[ii].Status.OptionListId = csCampaignListObj[ii].Status.OptionListId;
                ReturnValue[ii].Status.ResourceId = csCampaignListObj[ii].Status.ResourceId;
                ReturnValue[ii].Status.Modifiable = csCampaignListObj[ii].Status.Modifiable;
                ReturnValue[ii].Status.FieldLabel = csCampaignListObj[ii].Status.FieldLabel;
                ReturnValue[ii].Status.FieldName = csCampaignListObj[ii].Status.FieldName;
                ReturnValue[ii].Status.Tag = csCampaignListObj[ii].Status.Tag;

                // Date shape of 15 properties. NullPossible, TimeValue, DateValue and Value come
                // from the source, and the pattern on the next line does not. The order of these
                // assignments matches the other date blocks, so they can be compared line by line
                // when editing.
                ReturnValue[ii].StartDate.NullPossible = csCampaignListObj[ii].StartDate.NullPossible;
                ReturnValue[ii].StartDate.TimeValue = csCampaignListObj[ii].StartDate.TimeValue;
                ReturnValue[ii].StartDate.DateValue = csCampaignListObj[ii].StartDate.DateValue;
                ReturnValue[ii].StartDate.Value = csCampaignListObj[ii].StartDate.Value;
                // The pattern comes from the static Valraria.Data.MxDateTime.MxDateTimePattern,
                // not from the source field. Every date field of every campaign in one response
                // therefore carries the same pattern, and the other date blocks do the same.
                ReturnValue[ii].StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                // The remaining ten properties shared by every field shape follow here: key, the
                // two option-list flags, mandatory, option-list id, resource id, modifiable,
                // label, name and tag.
                ReturnValue[ii].StartDate.Key = csCampaignListObj[ii].StartDate.Key;
                ReturnValue[ii].StartDate.OptionListDefined = csCampaignListObj[ii].StartDate.OptionListDefined;
                ReturnValue[ii].StartDate.OptionListExclusive = csCampaignListObj[ii].StartDate.OptionListExclusive;
                ReturnValue[ii].StartDate.Mandatory = csCampaignListObj[ii].StartDate.Mandatory;
                ReturnValue[ii].StartDate.OptionListId = csCampaignListObj[ii].StartDate.OptionListId;
                ReturnValue[ii].StartDate.ResourceId = csCampaignListObj[ii].StartDate.ResourceId;
                ReturnValue[ii].StartDate.Modifiable = csCampaignListObj[ii].StartDate.Modifiable;
                ReturnValue[ii].StartDate.FieldLabel = csCampaignListObj[ii].StartDate.FieldLabel;
                ReturnValue[ii].StartDate.FieldName = csCampaignListObj[ii].StartDate.FieldName;
                ReturnValue[ii].StartDate.Tag = csCampaignListObj[ii].StartDate.Tag;

                // CompletionDate repeats the StartDate copy exactly, including the static pattern
                // in place of a source value.
                ReturnValue[ii].CompletionDate.NullPossible = csCampaignListObj[ii].CompletionDate.NullPossible;
                ReturnValue[ii].CompletionDate.TimeValue = csCampaignListObj[ii].CompletionDate.TimeValue;
                ReturnValue[ii].CompletionDate.DateValue = csCampaignListObj[ii].CompletionDate.DateValue;
                ReturnValue[ii].CompletionDate.Value = csCampaignListObj[ii].CompletionDate.Value;
                ReturnValue[ii].CompletionDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[ii].CompletionDate.Key = csCampaignListObj[ii].CompletionDate.Key;
                ReturnValue[ii].CompletionDate.OptionListDefined = csCampaignListObj[ii].CompletionDate.OptionListDefined;
                ReturnValue[ii].CompletionDate.OptionListExclusive = csCampaignListObj[ii].CompletionDate.OptionListExclusive;
                ReturnValue[ii].CompletionDate.Mandatory = csCampaignListObj[ii].CompletionDate.Mandatory;
                ReturnValue[ii].CompletionDate.OptionListId = csCampaignListObj[ii].CompletionDate.OptionListId;
                ReturnValue[ii].CompletionDate.ResourceId = csCampaignListObj[ii].CompletionDate.ResourceId;
                ReturnValue[ii].CompletionDate.Modifiable = csCampaignListObj[ii].CompletionDate.Modifiable;
                ReturnValue[ii].CompletionDate.FieldLabel = csCampaignListObj[ii].CompletionDate.FieldLabel;
                ReturnValue[ii].CompletionDate.FieldName = csCampaignListObj[ii].CompletionDate.FieldName;
                ReturnValue[ii].CompletionDate.Tag = csCampaignListObj[ii].CompletionDate.Tag;

                // CreationDate is the third of five date blocks, all built the same way.
                ReturnValue[ii].CreationDate.NullPossible = csCampaignListObj[ii].CreationDate.NullPossible;
                ReturnValue[ii].CreationDate.TimeValue = csCampaignListObj[ii].CreationDate.TimeValue;
                ReturnValue[ii].CreationDate.DateValue = csCampaignListObj[ii].CreationDate.DateValue;
                ReturnValue[ii].CreationDate.Value = csCampaignListObj[ii].CreationDate.Value;
                ReturnValue[ii].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[ii].CreationDate.Key = csCampaignListObj[ii].CreationDate.Key;
                ReturnValue[ii].CreationDate.OptionListDefined = csCampaignListObj[ii].CreationDate.OptionListDefined;
                ReturnValue[ii].CreationDate.OptionListExclusive = csCampaignListObj[ii].CreationDate.OptionListExclusive;
                ReturnValue[ii].CreationDate.Mandatory = csCampaignListObj[ii].CreationDate.Mandatory;
                ReturnValue[ii].CreationDate.OptionListId = csCampaignListObj[ii].CreationDate.OptionListId;
                ReturnValue[ii].CreationDate.ResourceId = csCampaignListObj[ii].CreationDate.ResourceId;
                ReturnValue[ii].CreationDate.Modifiable = csCampaignListObj[ii].CreationDate.Modifiable;
                ReturnValue[ii].CreationDate.FieldLabel = csCampaignListObj[ii].CreationDate.FieldLabel;
                ReturnValue[ii].CreationDate.FieldName = csCampaignListObj[ii].CreationDate.FieldName;
                ReturnValue[ii].CreationDate.Tag = csCampaignListObj[ii].CreationDate.Tag;

                // LastModifyDate is copied separately from LastUpdateDate further down. The two
                // are distinct source fields and neither is derived from the other here.
                ReturnValue[ii].LastModifyDate.NullPossible = csCampaignListObj[ii].LastModifyDate.NullPossible;
                ReturnValue[ii].LastModifyDate.TimeValue = csCampaignListObj[ii].LastModifyDate.TimeValue;
                ReturnValue[ii].LastModifyDate.DateValue = csCampaignListObj[ii].LastModifyDate.DateValue;
                ReturnValue[ii].LastModifyDate.Value = csCampaignListObj[ii].LastModifyDate.Value;
                ReturnValue[ii].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[ii].LastModifyDate.Key = csCampaignListObj[ii].LastModifyDate.Key;
                ReturnValue[ii].LastModifyDate.OptionListDefined = csCampaignListObj[ii].LastModifyDate.OptionListDefined;
                ReturnValue[ii].LastModifyDate.OptionListExclusive = csCampaignListObj[ii].LastModifyDate.OptionListExclusive;
                ReturnValue[ii].LastModifyDate.Mandatory = csCampaignListObj[ii].LastModifyDate.Mandatory;
                ReturnValue[ii].LastModifyDate.OptionListId = csCampaignListObj[ii].LastModifyDate.OptionListId;
                ReturnValue[ii].LastModifyDate.ResourceId = csCampaignListObj[ii].LastModifyDate.ResourceId;
                ReturnValue[ii].LastModifyDate.Modifiable = csCampaignListObj[ii].LastModifyDate.Modifiable;
                ReturnValue[ii].LastModifyDate.FieldLabel = csCampaignListObj[ii].LastModifyDate.FieldLabel;
                ReturnValue[ii].LastModifyDate.FieldName = csCampaignListObj[ii].LastModifyDate.FieldName;
                ReturnValue[ii].LastModifyDate.Tag = csCampaignListObj[ii].LastModifyDate.Tag;

                // TemplateName goes back to the 15-property text-style copy.
                ReturnValue[ii].TemplateName.MustBeUserOrGroupKey = csCampaignListObj[ii].TemplateName.MustBeUserOrGroupKey;
                ReturnValue[ii].TemplateName.MustBeUserKey = csCampaignListObj[ii].TemplateName.MustBeUserKey;
                ReturnValue[ii].TemplateName.MaximumCharacters = csCampaignListObj[ii].TemplateName.MaximumCharacters;
                ReturnValue[ii].TemplateName.MinimumCharacters = csCampaignListObj[ii].TemplateName.MinimumCharacters;
                ReturnValue[ii].TemplateName.Value = csCampaignListObj[ii].TemplateName.Value;
                ReturnValue[ii].TemplateName.Key = csCampaignListObj[ii].TemplateName.Key;
                ReturnValue[ii].TemplateName.OptionListDefined = csCampaignListObj[ii].TemplateName.OptionListDefined;
                ReturnValue[ii].TemplateName.OptionListExclusive = csCampaignListObj[ii].TemplateName.OptionListExclusive;
                ReturnValue[ii].TemplateName.Mandatory = csCampaignListObj[ii].TemplateName.Mandatory;
                ReturnValue[ii].TemplateName.OptionListId = csCampaignListObj[ii].TemplateName.OptionListId;
                ReturnValue[ii].TemplateName.ResourceId = csCampaignListObj[ii].TemplateName.ResourceId;
                ReturnValue[ii].TemplateName.Modifiable = csCampaignListObj[ii].TemplateName.Modifiable;
                ReturnValue[ii].TemplateName.FieldLabel = csCampaignListObj[ii].TemplateName.FieldLabel;
                ReturnValue[ii].TemplateName.FieldName = csCampaignListObj[ii].TemplateName.FieldName;
                ReturnValue[ii].TemplateName.Tag = csCampaignListObj[ii].TemplateName.Tag;

                // Creator uses the text-style shape. MustBeUserOrGroupKey and MustBeUserKey are
                // passed through as flags only, and this method does not check Value against them.
                ReturnValue[ii].Creator.MustBeUserOrGroupKey = csCampaignListObj[ii].Creator.MustBeUserOrGroupKey;
                ReturnValue[ii].Creator.MustBeUserKey = csCampaignListObj[ii].Creator.MustBeUserKey;
                ReturnValue[ii].Creator.MaximumCharacters = csCampaignListObj[ii].Creator.MaximumCharacters;
                ReturnValue[ii].Creator.MinimumCharacters = csCampaignListObj[ii].Creator.MinimumCharacters;
                ReturnValue[ii].Creator.Value = csCampaignListObj[ii].Creator.Value;
                ReturnValue[ii].Creator.Key = csCampaignListObj[ii].Creator.Key;
                ReturnValue[ii].Creator.OptionListDefined = csCampaignListObj[ii].Creator.OptionListDefined;
                ReturnValue[ii].Creator.OptionListExclusive = csCampaignListObj[ii].Creator.OptionListExclusive;
                ReturnValue[ii].Creator.Mandatory = csCampaignListObj[ii].Creator.Mandatory;
                ReturnValue[ii].Creator.OptionListId = csCampaignListObj[ii].Creator.OptionListId;
                ReturnValue[ii].Creator.ResourceId = csCampaignListObj[ii].Creator.ResourceId;
                ReturnValue[ii].Creator.Modifiable = csCampaignListObj[ii].Creator.Modifiable;
                ReturnValue[ii].Creator.FieldLabel = csCampaignListObj[ii].Creator.FieldLabel;
                ReturnValue[ii].Creator.FieldName = csCampaignListObj[ii].Creator.FieldName;
                ReturnValue[ii].Creator.Tag = csCampaignListObj[ii].Creator.Tag;

                // Owner is copied with the same text-style shape and the same pass-through of the
                // user-key flags as Creator.
                ReturnValue[ii].Owner.MustBeUserOrGroupKey = csCampaignListObj[ii].Owner.MustBeUserOrGroupKey;
                ReturnValue[ii].Owner.MustBeUserKey = csCampaignListObj[ii].Owner.MustBeUserKey;
                ReturnValue[ii].Owner.MaximumCharacters = csCampaignListObj[ii].Owner.MaximumCharacters;
                ReturnValue[ii].Owner.MinimumCharacters = csCampaignListObj[ii].Owner.MinimumCharacters;
                ReturnValue[ii].Owner.Value = csCampaignListObj[ii].Owner.Value;
                ReturnValue[ii].Owner.Key = csCampaignListObj[ii].Owner.Key;
                ReturnValue[ii].Owner.OptionListDefined = csCampaignListObj[ii].Owner.OptionListDefined;
                ReturnValue[ii].Owner.OptionListExclusive = csCampaignListObj[ii].Owner.OptionListExclusive;
                ReturnValue[ii].Owner.Mandatory = csCampaignListObj[ii].Owner.Mandatory;
                ReturnValue[ii].Owner.OptionListId = csCampaignListObj[ii].Owner.OptionListId;
                ReturnValue[ii].Owner.ResourceId = csCampaignListObj[ii].Owner.ResourceId;
                ReturnValue[ii].Owner.Modifiable = csCampaignListObj[ii].Owner.Modifiable;
                ReturnValue[ii].Owner.FieldLabel = csCampaignListObj[ii].Owner.FieldLabel;
                ReturnValue[ii].Owner.FieldName = csCampaignListObj[ii].Owner.FieldName;
                ReturnValue[ii].Owner.Tag = csCampaignListObj[ii].Owner.Tag;

                // Decimal shape of 14 properties: DecimalPlaces together with MaximumValue,
                // MinimumValue and Value, plus the ten shared properties. Value is copied as read,
                // with no rounding to DecimalPlaces in this method.
                ReturnValue[ii].Budget.DecimalPlaces = csCampaignListObj[ii].Budget.DecimalPlaces;
                ReturnValue[ii].Budget.MaximumValue = csCampaignListObj[ii].Budget.MaximumValue;
                ReturnValue[ii].Budget.MinimumValue = csCampaignListObj[ii].Budget.MinimumValue;
                ReturnValue[ii].Budget.Value = csCampaignListObj[ii].Budget.Value;
                ReturnValue[ii].Budget.Key = csCampaignListObj[ii].Budget.Key;
                ReturnValue[ii].Budget.OptionListDefined = csCampaignListObj[ii].Budget.OptionListDefined;
                ReturnValue[ii].Budget.OptionListExclusive = csCampaignListObj[ii].Budget.OptionListExclusive;
                ReturnValue[ii].Budget.Mandatory = csCampaignListObj[ii].Budget.Mandatory;
                ReturnValue[ii].Budget.OptionListId = csCampaignListObj[ii].Budget.OptionListId;
                ReturnValue[ii].Budget.ResourceId = csCampaignListObj[ii].Budget.ResourceId;
                ReturnValue[ii].Budget.Modifiable = csCampaignListObj[ii].Budget.Modifiable;
                ReturnValue[ii].Budget.FieldLabel = csCampaignListObj[ii].Budget.FieldLabel;
                ReturnValue[ii].Budget.FieldName = csCampaignListObj[ii].Budget.FieldName;
                ReturnValue[ii].Budget.Tag = csCampaignListObj[ii].Budget.Tag;

                // ForecastRevenue uses the same 14-property decimal copy as Budget.
                ReturnValue[ii].ForecastRevenue.DecimalPlaces = csCampaignListObj[ii].ForecastRevenue.DecimalPlaces;
                ReturnValue[ii].ForecastRevenue.MaximumValue = csCampaignListObj[ii].ForecastRevenue.MaximumValue;
                ReturnValue[ii].ForecastRevenue.MinimumValue = csCampaignListObj[ii].ForecastRevenue.MinimumValue;
                ReturnValue[ii].ForecastRevenue.Value = csCampaignListObj[ii].ForecastRevenue.Value;
                ReturnValue[ii].ForecastRevenue.Key = csCampaignListObj[ii].ForecastRevenue.Key;
                ReturnValue[ii].ForecastRevenue.OptionListDefined = csCampaignListObj[ii].ForecastRevenue.OptionListDefined;
                ReturnValue[ii].ForecastRevenue.OptionListExclusive = csCampaignListObj[ii].ForecastRevenue.OptionListExclusive;
                ReturnValue[ii].ForecastRevenue.Mandatory = csCampaignListObj[ii].ForecastRevenue.Mandatory;
                ReturnValue[ii].ForecastRevenue.OptionListId = csCampaignListObj[ii].ForecastRevenue.OptionListId;
                ReturnValue[ii].ForecastRevenue.ResourceId = csCampaignListObj[ii].ForecastRevenue.ResourceId;
                ReturnValue[ii].ForecastRevenue.Modifiable = csCampaignListObj[ii].ForecastRevenue.Modifiable;
                ReturnValue[ii].ForecastRevenue.FieldLabel = csCampaignListObj[ii].ForecastRevenue.FieldLabel;
                ReturnValue[ii].ForecastRevenue.FieldName = csCampaignListObj[ii].ForecastRevenue.FieldName;
                ReturnValue[ii].ForecastRevenue.Tag = csCampaignListObj[ii].ForecastRevenue.Tag;

                // Type uses the 13-property integer-range shape, the same as Status. TypeName
                // below is copied as a separate text field, and nothing here ties the two
                // together.
                ReturnValue[ii].Type.Value = csCampaignListObj[ii].Type.Value;
                ReturnValue[ii].Type.MaximumValue = csCampaignListObj[ii].Type.MaximumValue;
                ReturnValue[ii].Type.MinimumValue = csCampaignListObj[ii].Type.MinimumValue;
                ReturnValue[ii].Type.Key = csCampaignListObj[ii].Type.Key;
                ReturnValue[ii].Type.OptionListDefined = csCampaignListObj[ii].Type.OptionListDefined;
                ReturnValue[ii].Type.OptionListExclusive = csCampaignListObj[ii].Type.OptionListExclusive;
                ReturnValue[ii].Type.Mandatory = csCampaignListObj[ii].Type.Mandatory;
                ReturnValue[ii].Type.OptionListId = csCampaignListObj[ii].Type.OptionListId;
                ReturnValue[ii].Type.ResourceId = csCampaignListObj[ii].Type.ResourceId;
                ReturnValue[ii].Type.Modifiable = csCampaignListObj[ii].Type.Modifiable;
                ReturnValue[ii].Type.FieldLabel = csCampaignListObj[ii].Type.FieldLabel;
                ReturnValue[ii].Type.FieldName = csCampaignListObj[ii].Type.FieldName;
                ReturnValue[ii].Type.Tag = csCampaignListObj[ii].Type.Tag;

                // TypeName is a text-style block taken from the source as is, not computed from
                // Type.
                ReturnValue[ii].TypeName.MustBeUserOrGroupKey = csCampaignListObj[ii].TypeName.MustBeUserOrGroupKey;
                ReturnValue[ii].TypeName.MustBeUserKey = csCampaignListObj[ii].TypeName.MustBeUserKey;
                ReturnValue[ii].TypeName.MaximumCharacters = csCampaignListObj[ii].TypeName.MaximumCharacters;
                ReturnValue[ii].TypeName.MinimumCharacters = csCampaignListObj[ii].TypeName.MinimumCharacters;
                ReturnValue[ii].TypeName.Value = csCampaignListObj[ii].TypeName.Value;
                ReturnValue[ii].TypeName.Key = csCampaignListObj[ii].TypeName.Key;
                ReturnValue[ii].TypeName.OptionListDefined = csCampaignListObj[ii].TypeName.OptionListDefined;
                ReturnValue[ii].TypeName.OptionListExclusive = csCampaignListObj[ii].TypeName.OptionListExclusive;
                ReturnValue[ii].TypeName.Mandatory = csCampaignListObj[ii].TypeName.Mandatory;
                ReturnValue[ii].TypeName.OptionListId = csCampaignListObj[ii].TypeName.OptionListId;
                ReturnValue[ii].TypeName.ResourceId = csCampaignListObj[ii].TypeName.ResourceId;
                ReturnValue[ii].TypeName.Modifiable = csCampaignListObj[ii].TypeName.Modifiable;
                ReturnValue[ii].TypeName.FieldLabel = csCampaignListObj[ii].TypeName.FieldLabel;
                ReturnValue[ii].TypeName.FieldName = csCampaignListObj[ii].TypeName.FieldName;
                ReturnValue[ii].TypeName.Tag = csCampaignListObj[ii].TypeName.Tag;

                // StatusName is likewise copied as its own text field, not looked up from Status.
                ReturnValue[ii].StatusName.MustBeUserOrGroupKey = csCampaignListObj[ii].StatusName.MustBeUserOrGroupKey;
                ReturnValue[ii].StatusName.MustBeUserKey = csCampaignListObj[ii].StatusName.MustBeUserKey;
                ReturnValue[ii].StatusName.MaximumCharacters = csCampaignListObj[ii].StatusName.MaximumCharacters;
                ReturnValue[ii].StatusName.MinimumCharacters = csCampaignListObj[ii].StatusName.MinimumCharacters;
                ReturnValue[ii].StatusName.Value = csCampaignListObj[ii].StatusName.Value;
                ReturnValue[ii].StatusName.Key = csCampaignListObj[ii].StatusName.Key;
                ReturnValue[ii].StatusName.OptionListDefined = csCampaignListObj[ii].StatusName.OptionListDefined;
                ReturnValue[ii].StatusName.OptionListExclusive = csCampaignListObj[ii].StatusName.OptionListExclusive;
                ReturnValue[ii].StatusName.Mandatory = csCampaignListObj[ii].StatusName.Mandatory;
                ReturnValue[ii].StatusName.OptionListId = csCampaignListObj[ii].StatusName.OptionListId;
                ReturnValue[ii].StatusName.ResourceId = csCampaignListObj[ii].StatusName.ResourceId;
                ReturnValue[ii].StatusName.Modifiable = csCampaignListObj[ii].StatusName.Modifiable;
                ReturnValue[ii].StatusName.FieldLabel = csCampaignListObj[ii].StatusName.FieldLabel;
                ReturnValue[ii].StatusName.FieldName = csCampaignListObj[ii].StatusName.FieldName;
                ReturnValue[ii].StatusName.Tag = csCampaignListObj[ii].StatusName.Tag;

                // TemplateDuration is copied with the text-style shape, so it carries character
                // limits rather than a numeric range.
                ReturnValue[ii].TemplateDuration.MustBeUserOrGroupKey = csCampaignListObj[ii].TemplateDuration.MustBeUserOrGroupKey;
                ReturnValue[ii].TemplateDuration.MustBeUserKey = csCampaignListObj[ii].TemplateDuration.MustBeUserKey;
                ReturnValue[ii].TemplateDuration.MaximumCharacters = csCampaignListObj[ii].TemplateDuration.MaximumCharacters;
                ReturnValue[ii].TemplateDuration.MinimumCharacters = csCampaignListObj[ii].TemplateDuration.MinimumCharacters;
                ReturnValue[ii].TemplateDuration.Value = csCampaignListObj[ii].TemplateDuration.Value;
                ReturnValue[ii].TemplateDuration.Key = csCampaignListObj[ii].TemplateDuration.Key;
                ReturnValue[ii].TemplateDuration.OptionListDefined = csCampaignListObj[ii].TemplateDuration.OptionListDefined;
                ReturnValue[ii].TemplateDuration.OptionListExclusive = csCampaignListObj[ii].TemplateDuration.OptionListExclusive;
                ReturnValue[ii].TemplateDuration.Mandatory = csCampaignListObj[ii].TemplateDuration.Mandatory;
                ReturnValue[ii].TemplateDuration.OptionListId = csCampaignListObj[ii].TemplateDuration.OptionListId;
                ReturnValue[ii].TemplateDuration.ResourceId = csCampaignListObj[ii].TemplateDuration.ResourceId;
                ReturnValue[ii].TemplateDuration.Modifiable = csCampaignListObj[ii].TemplateDuration.Modifiable;
                ReturnValue[ii].TemplateDuration.FieldLabel = csCampaignListObj[ii].TemplateDuration.FieldLabel;
                ReturnValue[ii].TemplateDuration.FieldName = csCampaignListObj[ii].TemplateDuration.FieldName;
                ReturnValue[ii].TemplateDuration.Tag = csCampaignListObj[ii].TemplateDuration.Tag;

                // TemplateDescription uses the same 15-property text-style copy.
                ReturnValue[ii].TemplateDescription.MustBeUserOrGroupKey = csCampaignListObj[ii].TemplateDescription.MustBeUserOrGroupKey;
                ReturnValue[ii].TemplateDescription.MustBeUserKey = csCampaignListObj[ii].TemplateDescription.MustBeUserKey;
                ReturnValue[ii].TemplateDescription.MaximumCharacters = csCampaignListObj[ii].TemplateDescription.MaximumCharacters;
                ReturnValue[ii].TemplateDescription.MinimumCharacters = csCampaignListObj[ii].TemplateDescription.MinimumCharacters;
                ReturnValue[ii].TemplateDescription.Value = csCampaignListObj[ii].TemplateDescription.Value;
                ReturnValue[ii].TemplateDescription.Key = csCampaignListObj[ii].TemplateDescription.Key;
                ReturnValue[ii].TemplateDescription.OptionListDefined = csCampaignListObj[ii].TemplateDescription.OptionListDefined;
                ReturnValue[ii].TemplateDescription.OptionListExclusive = csCampaignListObj[ii].TemplateDescription.OptionListExclusive;
                ReturnValue[ii].TemplateDescription.Mandatory = csCampaignListObj[ii].TemplateDescription.Mandatory;
                ReturnValue[ii].TemplateDescription.OptionListId = csCampaignListObj[ii].TemplateDescription.OptionListId;
                ReturnValue[ii].TemplateDescription.ResourceId = csCampaignListObj[ii].TemplateDescription.ResourceId;
                ReturnValue[ii].TemplateDescription.Modifiable = csCampaignListObj[ii].TemplateDescription.Modifiable;
                ReturnValue[ii].TemplateDescription.FieldLabel = csCampaignListObj[ii].TemplateDescription.FieldLabel;
                ReturnValue[ii].TemplateDescription.FieldName = csCampaignListObj[ii].TemplateDescription.FieldName;
                ReturnValue[ii].TemplateDescription.Tag = csCampaignListObj[ii].TemplateDescription.Tag;

                // ModifiedBy is the last text-style block and passes through the user-key flags
                // like Creator and Owner.
                ReturnValue[ii].ModifiedBy.MustBeUserOrGroupKey = csCampaignListObj[ii].ModifiedBy.MustBeUserOrGroupKey;
                ReturnValue[ii].ModifiedBy.MustBeUserKey = csCampaignListObj[ii].ModifiedBy.MustBeUserKey;
                ReturnValue[ii].ModifiedBy.MaximumCharacters = csCampaignListObj[ii].ModifiedBy.MaximumCharacters;
                ReturnValue[ii].ModifiedBy.MinimumCharacters = csCampaignListObj[ii].ModifiedBy.MinimumCharacters;
                ReturnValue[ii].ModifiedBy.Value = csCampaignListObj[ii].ModifiedBy.Value;
                ReturnValue[ii].ModifiedBy.Key = csCampaignListObj[ii].ModifiedBy.Key;
                ReturnValue[ii].ModifiedBy.OptionListDefined = csCampaignListObj[ii].ModifiedBy.OptionListDefined;
                ReturnValue[ii].ModifiedBy.OptionListExclusive = csCampaignListObj[ii].ModifiedBy.OptionListExclusive;
                ReturnValue[ii].ModifiedBy.Mandatory = csCampaignListObj[ii].ModifiedBy.Mandatory;
                ReturnValue[ii].ModifiedBy.OptionListId = csCampaignListObj[ii].ModifiedBy.OptionListId;
                ReturnValue[ii].ModifiedBy.ResourceId = csCampaignListObj[ii].ModifiedBy.ResourceId;
                ReturnValue[ii].ModifiedBy.Modifiable = csCampaignListObj[ii].ModifiedBy.Modifiable;
                ReturnValue[ii].ModifiedBy.FieldLabel = csCampaignListObj[ii].ModifiedBy.FieldLabel;
                ReturnValue[ii].ModifiedBy.FieldName = csCampaignListObj[ii].ModifiedBy.FieldName;
                ReturnValue[ii].ModifiedBy.Tag = csCampaignListObj[ii].ModifiedBy.Tag;

                // LastUpdateDate is the fifth date block and also takes the static pattern rather
                // than a source value.
                ReturnValue[ii].LastUpdateDate.NullPossible = csCampaignListObj[ii].LastUpdateDate.NullPossible;
                ReturnValue[ii].LastUpdateDate.TimeValue = csCampaignListObj[ii].LastUpdateDate.TimeValue;
                ReturnValue[ii].LastUpdateDate.DateValue = csCampaignListObj[ii].LastUpdateDate.DateValue;
                ReturnValue[ii].LastUpdateDate.Value = csCampaignListObj[ii].LastUpdateDate.Value;
                ReturnValue[ii].LastUpdateDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[ii].LastUpdateDate.Key = csCampaignListObj[ii].LastUpdateDate.Key;
                ReturnValue[ii].LastUpdateDate.OptionListDefined = csCampaignListObj[ii].LastUpdateDate.OptionListDefined;
                ReturnValue[ii].LastUpdateDate.OptionListExclusive = csCampaignListObj[ii].LastUpdateDate.OptionListExclusive;
                ReturnValue[ii].LastUpdateDate.Mandatory = csCampaignListObj[ii].LastUpdateDate.Mandatory;
                ReturnValue[ii].LastUpdateDate.OptionListId = csCampaignListObj[ii].LastUpdateDate.OptionListId;
                ReturnValue[ii].LastUpdateDate.ResourceId = csCampaignListObj[ii].LastUpdateDate.ResourceId;
                ReturnValue[ii].LastUpdateDate.Modifiable = csCampaignListObj[ii].LastUpdateDate.Modifiable;
                ReturnValue[ii].LastUpdateDate.FieldLabel = csCampaignListObj[ii].LastUpdateDate.FieldLabel;
                ReturnValue[ii].LastUpdateDate.FieldName = csCampaignListObj[ii].LastUpdateDate.FieldName;
                ReturnValue[ii].LastUpdateDate.Tag = csCampaignListObj[ii].LastUpdateDate.Tag;

                // The campaign's own Key is copied last and is separate from the Key inside each
                // field block above.
                ReturnValue[ii].Key = csCampaignListObj[ii].Key;
            }
        }
        catch (MxException MxException)
        {
            // Any MxException, whether thrown while creating the access object, while reading the
            // list or while copying, ends up here and turns the result into false.
            bRet = false;    //failure
            //set fields
            errMsg = new ErrorMessage();
            // The property names do not match one to one: ErrorDetail goes to Detail and
            // ErrorMessage goes to Message. errMsg is created only on this path, so it is non-null
            // exactly when the method returns false.
            errMsg.Detail = MxException.ErrorDetail;
            errMsg.Message = MxException.ErrorMessage;
        }
        // Returns true only when the try block finished without an exception. In that case
        // ReturnValue holds one fully copied Campaign per list entry.
        return bRet;
    }
}
