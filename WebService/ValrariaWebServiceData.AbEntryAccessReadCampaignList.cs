using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true with ReturnValue holding one Campaign per record read, or false with errMsg
    /// filled when the library throws MxException. ReturnValue is ref, so after a failure it still
    /// holds whatever the caller sent if the error came before the array was built. If the error
    /// came during the copy, it holds a partly filled array.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessReadCampaignList(string sLoginString, string sParentKey, int iMaxRecords, ref Campaign[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts true and only the catch sets it to false, so reaching the return without an
        // MxException means success.
        bool bRet = true;
        // An out parameter must be assigned on every path before return. Setting it here covers
        // the success path, so a call that returns true always has errMsg as null.
        errMsg = null;
        try
        {
            AddressBookMaster abMasterObj = GetAddressBookMaster();
            // sLoginString is handed over as given; this method does no check on it, so an empty
            // or null login is left to the library.
            AbEntryAccess abAbEntryAccessObj = abMasterObj.CreateAbEntryAccess(sLoginString);
            // Set before ReadCampaignList so that it is in force for that read.
            abAbEntryAccessObj.PopulateFieldLabels = false; //don't want and extra calls on the server side :)

            // sParentKey and iMaxRecords go to ReadCampaignList unchanged. Nothing here checks
            // iMaxRecords for zero or a negative value, so the cap and those cases are left to the
            // library.
            CampaignList campaignList = abAbEntryAccessObj.ReadCampaignList(sParentKey, iMaxRecords);
            // The array is sized from Count, so a read that finds no campaigns yields a
            // zero-length array rather than null. In that case the loop runs zero times and bRet
            // stays true.
            ReturnValue = new Campaign[campaignList.Count];
            // Index ii of the source list maps to index ii of ReturnValue, so campaigns come back
            // in the order ReadCampaignList returned them.
            for (int ii = 0; ii < campaignList.Count; ii++)
            {
                // The assignments below write straight into CampaignId, Name and the other members
                // of this new object, so they rely on the Campaign constructor creating every one
                // of those members. A member left null would throw NullReferenceException on its
                // first line. That is not an MxException, so it would escape the catch below.
                ReturnValue[ii] = new Campaign();

                // Each character-limited field is copied member by member, with its Value and Key
                // together with the rules the library attaches to it. These are the character
                // limits, the user or group key requirements, the option list settings, the
                // mandatory and modifiable flags, and the label, name and tag. The caller thus
                // sees the same constraints as the library object. Name, Description,
                // TemplateName, Creator, Owner, TypeName, StatusName, TemplateDuration,
                // TemplateDescription and ModifiedBy follow the same shape.
                ReturnValue[ii].CampaignId.MustBeUserOrGroupKey = campaignList[ii].CampaignId.MustBeUserOrGroupKey;
                ReturnValue[ii].CampaignId.MustBeUserKey = campaignList[ii].CampaignId.MustBeUserKey;
                ReturnValue[ii].CampaignId.MaximumCharacters = campaignList[ii].CampaignId.MaximumCharacters;
                ReturnValue[ii].CampaignId.MinimumCharacters = campaignList[ii].CampaignId.MinimumCharacters;
                ReturnValue[ii].CampaignId.Value = campaignList[ii].CampaignId.Value;
                ReturnValue[ii].CampaignId.Key = campaignList[ii].CampaignId.Key;
                ReturnValue[ii].CampaignId.OptionListDefined = campaignList[ii].CampaignId.OptionListDefined;
                ReturnValue[ii].CampaignId.OptionListExclusive = campaignList[ii].CampaignId.OptionListExclusive;
                ReturnValue[ii].CampaignId.Mandatory = campaignList[ii].CampaignId.Mandatory;
                ReturnValue[ii].CampaignId.OptionListId = campaignList[ii].CampaignId.OptionListId;
                ReturnValue[ii].CampaignId.ResourceId = campaignList[ii].CampaignId.ResourceId;
                ReturnValue[ii].CampaignId.Modifiable = campaignList[ii].CampaignId.Modifiable;
                ReturnValue[ii].CampaignId.FieldLabel = campaignList[ii].CampaignId.FieldLabel;
                ReturnValue[ii].CampaignId.FieldName = campaignList[ii].CampaignId.FieldName;
                ReturnValue[ii].CampaignId.Tag = campaignList[ii].CampaignId.Tag;

                ReturnValue[ii].Name.MustBeUserOrGroupKey = campaignList[ii].Name.MustBeUserOrGroupKey;
                ReturnValue[ii].Name.MustBeUserKey = campaignList[ii].Name.MustBeUserKey;
                ReturnValue[ii].Name.MaximumCharacters = campaignList[ii].Name.MaximumCharacters;
                ReturnValue[ii].Name.MinimumCharacters = campaignList[ii].Name.MinimumCharacters;
                ReturnValue[ii].Name.Value = campaignList[ii].Name.Value;
                ReturnValue[ii].Name.Key = campaignList[ii].Name.Key;
                ReturnValue[ii].Name.OptionListDefined = campaignList[ii].Name.OptionListDefined;
                ReturnValue[ii].Name.OptionListExclusive = campaignList[ii].Name.OptionListExclusive;
                ReturnValue[ii].Name.Mandatory = campaignList[ii].Name.Mandatory;
                ReturnValue[ii].Name.OptionListId = campaignList[ii].Name.OptionListId;
                ReturnValue[ii].Name.ResourceId = campaignList[ii].Name.ResourceId;
                ReturnValue[ii].Name.Modifiable = campaignList[ii].Name.Modifiable;
                ReturnValue[ii].Name.FieldLabel = campaignList[ii].Name.FieldLabel;
                ReturnValue[ii].Name.FieldName = campaignList[ii].Name.FieldName;
                ReturnValue[ii].Name.Tag = campaignList[ii].Name.Tag;

                ReturnValue[ii].Description.MustBeUserOrGroupKey = campaignList[ii].Description.MustBeUserOrGroupKey;
                ReturnValue[ii].Description.MustBeUserKey = campaignList[ii].Description.MustBeUserKey;
                ReturnValue[ii].Description.MaximumCharacters = campaignList[ii].Description.MaximumCharacters;
                ReturnValue[ii].Description.MinimumCharacters = campaignList[ii].Description.MinimumCharacters;
                ReturnValue[ii].Description.Value = campaignList[ii].Description.Value;
                ReturnValue[ii].Description.Key = campaignList[ii].Description.Key;
                ReturnValue[ii].Description.OptionListDefined = campaignList[ii].Description.OptionListDefined;
                ReturnValue[ii].Description.OptionListExclusive = campaignList[ii].Description.OptionListExclusive;
                ReturnValue[ii].Description.Mandatory = campaignList[ii].Description.Mandatory;
                ReturnValue[ii].Description.OptionListId = campaignList[ii].Description.OptionListId;
                ReturnValue[ii].Description.ResourceId = campaignList[ii].Description.ResourceId;
                ReturnValue[ii].Description.Modifiable = campaignList[ii].Description.Modifiable;
                ReturnValue[ii].Description.FieldLabel = campaignList[ii].Description.FieldLabel;
                ReturnValue[ii].Description.FieldName = campaignList[ii].Description.FieldName;
                ReturnValue[ii].Description.Tag = campaignList[ii].Description.Tag;

                // Status has MaximumValue and MinimumValue in place of the character limits and
                // user key flags, so its block lists fewer members. Type below has the same shape.
                ReturnValue[ii].Status.Value = campaignList[ii].Status.Value;
                ReturnValue[ii].Status.MaximumValue = campaignList[ii].Status.MaximumValue;
                ReturnValue[ii].Status.MinimumValue = campaignList[ii].Status.MinimumValue;
                ReturnValue[ii].Status.Key = campaignList[ii].Status.Key;
                ReturnValue[ii].Status.OptionListDefined = campaignList[ii].Status.OptionListDefined;
                ReturnValue[ii].Status.OptionListExclusive = campaignList[ii].Status.OptionListExclusive;
                ReturnValue[ii].Status.Mandatory = campaignList[ii].Status.Mandatory;
                ReturnValue[ii].Status.OptionListId = campaignList[ii].Status.OptionListId;
                ReturnValue[ii].Status.ResourceId = campaignList[ii].Status.ResourceId;
                ReturnValue[ii].Status.Modifiable = campaignList[ii].Status.Modifiable;
                ReturnValue[ii].Status.FieldLabel = campaignList[ii].Status.FieldLabel;
                ReturnValue[ii].Status.FieldName = campaignList[ii].Status.FieldName;
                ReturnValue[ii].Status.Tag = campaignList[ii].Status.Tag;

                // Date fields carry NullPossible, TimeValue and DateValue besides Value. All four
                // are copied so the caller receives each of them as the library holds them, not
                // one rebuilt from the others.
                ReturnValue[ii].StartDate.NullPossible = campaignList[ii].StartDate.NullPossible;
                ReturnValue[ii].StartDate.TimeValue = campaignList[ii].StartDate.TimeValue;
                ReturnValue[ii].StartDate.DateValue = campaignList[ii].StartDate.DateValue;
                ReturnValue[ii].StartDate.Value = campaignList[ii].StartDate.Value;
                // The pattern comes from the static Valraria.Data.MxDateTime.MxDateTimePattern,
                // not from the source field. Every date field of every campaign in one response
                // therefore carries the same pattern, and the other date blocks do the same.
                ReturnValue[ii].StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[ii].StartDate.Key = campaignList[ii].StartDate.Key;
                ReturnValue[ii].StartDate.OptionListDefined = campaignList[ii].StartDate.OptionListDefined;
                ReturnValue[ii].StartDate.OptionListExclusive = campaignList[ii].StartDate.OptionListExclusive;
                ReturnValue[ii].StartDate.Mandatory = campaignList[ii].StartDate.Mandatory;
                ReturnValue[ii].StartDate.OptionListId = campaignList[ii].StartDate.OptionListId;
                ReturnValue[ii].StartDate.ResourceId = campaignList[ii].StartDate.ResourceId;
                ReturnValue[ii].StartDate.Modifiable = campaignList[ii].StartDate.Modifiable;
                ReturnValue[ii].StartDate.FieldLabel = campaignList[ii].StartDate.FieldLabel;
                ReturnValue[ii].StartDate.FieldName = campaignList[ii].StartDate.FieldName;
                ReturnValue[ii].StartDate.Tag = campaignList[ii].StartDate.Tag;

                ReturnValue[ii].CompletionDate.NullPossible = campaignList[ii].CompletionDate.NullPossible;
                ReturnValue[ii].CompletionDate.TimeValue = campaignList[ii].CompletionDate.TimeValue;
                ReturnValue[ii].CompletionDate.DateValue = campaignList[ii].CompletionDate.DateValue;
                ReturnValue[ii].CompletionDate.Value = campaignList[ii].CompletionDate.Value;
                ReturnValue[ii].CompletionDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[ii].CompletionDate.Key = campaignList[ii].CompletionDate.Key;
                ReturnValue[ii].CompletionDate.OptionListDefined = campaignList[ii].CompletionDate.OptionListDefined;
                ReturnValue[ii].CompletionDate.OptionListExclusive = campaignList[ii].CompletionDate.OptionListExclusive;
                ReturnValue[ii].CompletionDate.Mandatory = campaignList[ii].CompletionDate.Mandatory;
                ReturnValue[ii].CompletionDate.OptionListId = campaignList[ii].CompletionDate.OptionListId;
                ReturnValue[ii].CompletionDate.ResourceId = campaignList[ii].CompletionDate.ResourceId;
                ReturnValue[ii].CompletionDate.Modifiable = campaignList[ii].CompletionDate.Modifiable;
                ReturnValue[ii].CompletionDate.FieldLabel = campaignList[ii].CompletionDate.FieldLabel;
                ReturnValue[ii].CompletionDate.FieldName = campaignList[ii].CompletionDate.FieldName;
                ReturnValue[ii].CompletionDate.Tag = campaignList[ii].CompletionDate.Tag;

                ReturnValue[ii].CreationDate.NullPossible = campaignList[ii].CreationDate.NullPossible;
                ReturnValue[ii].CreationDate.TimeValue = campaignList[ii].CreationDate.TimeValue;
                ReturnValue[ii].CreationDate.DateValue = campaignList[ii].CreationDate.DateValue;
                ReturnValue[ii].CreationDate.Value = campaignList[ii].CreationDate.Value;
                ReturnValue[ii].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[ii].CreationDate.Key = campaignList[ii].CreationDate.Key;
                ReturnValue[ii].CreationDate.OptionListDefined = campaignList[ii].CreationDate.OptionListDefined;
                ReturnValue[ii].CreationDate.OptionListExclusive = campaignList[ii].CreationDate.OptionListExclusive;
                ReturnValue[ii].CreationDate.Mandatory = campaignList[ii].CreationDate.Mandatory;
                ReturnValue[ii].CreationDate.OptionListId = campaignList[ii].CreationDate.OptionListId;
                ReturnValue[ii].CreationDate.ResourceId = campaignList[ii].CreationDate.ResourceId;
                ReturnValue[ii].CreationDate.Modifiable = campaignList[ii].CreationDate.Modifiable;
                ReturnValue[ii].CreationDate.FieldLabel = campaignList[ii].CreationDate.FieldLabel;
                ReturnValue[ii].CreationDate.FieldName = campaignList[ii].CreationDate.FieldName;
                ReturnValue[ii].CreationDate.Tag = campaignList[ii].CreationDate.Tag;

                ReturnValue[ii].LastModifyDate.NullPossible = campaignList[ii].LastModifyDate.NullPossible;
                ReturnValue[ii].LastModifyDate.TimeValue = campaignList[ii].LastModifyDate.TimeValue;
                ReturnValue[ii].LastModifyDate.DateValue = campaignList[ii].LastModifyDate.DateValue;
                ReturnValue[ii].LastModifyDate.Value = campaignList[ii].LastModifyDate.Value;
                ReturnValue[ii].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[ii].LastModifyDate.Key = campaignList[ii].LastModifyDate.Key;
                ReturnValue[ii].LastModifyDate.OptionListDefined = campaignList[ii].LastModifyDate.OptionListDefined;
                ReturnValue[ii].LastModifyDate.OptionListExclusive = campaignList[ii].LastModifyDate.OptionListExclusive;
                ReturnValue[ii].LastModifyDate.Mandatory = campaignList[ii].LastModifyDate.Mandatory;
                ReturnValue[ii].LastModifyDate.OptionListId = campaignList[ii].LastModifyDate.OptionListId;
                ReturnValue[ii].LastModifyDate.ResourceId = campaignList[ii].LastModifyDate.ResourceId;
                ReturnValue[ii].LastModifyDate.Modifiable = campaignList[ii].LastModifyDate.Modifiable;
                ReturnValue[ii].LastModifyDate.FieldLabel = campaignList[ii].LastModifyDate.FieldLabel;
                ReturnValue[ii].LastModifyDate.FieldName = campaignList[ii].LastModifyDate.FieldName;
                ReturnValue[ii].LastModifyDate.Tag = campaignList[ii].LastModifyDate.Tag;

                ReturnValue[ii].TemplateName.MustBeUserOrGroupKey = campaignList[ii].TemplateName.MustBeUserOrGroupKey;
                ReturnValue[ii].TemplateName.MustBeUserKey = campaignList[ii].TemplateName.MustBeUserKey;
                ReturnValue[ii].TemplateName.MaximumCharacters = campaignList[ii].TemplateName.MaximumCharacters;
                ReturnValue[ii].TemplateName.MinimumCharacters = campaignList[ii].TemplateName.MinimumCharacters;
                ReturnValue[ii].TemplateName.Value = campaignList[ii].TemplateName.Value;
                ReturnValue[ii].TemplateName.Key = campaignList[ii].TemplateName.Key;
                ReturnValue[ii].TemplateName.OptionListDefined = campaignList[ii].TemplateName.OptionListDefined;
                ReturnValue[ii].TemplateName.OptionListExclusive = campaignList[ii].TemplateName.OptionListExclusive;
                ReturnValue[ii].TemplateName.Mandatory = campaignList[ii].TemplateName.Mandatory;
                ReturnValue[ii].TemplateName.OptionListId = campaignList[ii].TemplateName.OptionListId;
                ReturnValue[ii].TemplateName.ResourceId = campaignList[ii].TemplateName.ResourceId;
                ReturnValue[ii].TemplateName.Modifiable = campaignList[ii].TemplateName.Modifiable;
                ReturnValue[ii].TemplateName.FieldLabel = campaignList[ii].TemplateName.FieldLabel;
                ReturnValue[ii].TemplateName.FieldName = campaignList[ii].TemplateName.FieldName;
                ReturnValue[ii].TemplateName.Tag = campaignList[ii].TemplateName.Tag;

                ReturnValue[ii].Creator.MustBeUserOrGroupKey = campaignList[ii].Creator.MustBeUserOrGroupKey;
                ReturnValue[ii].Creator.MustBeUserKey = campaignList[ii].Creator.MustBeUserKey;
                ReturnValue[ii].Creator.MaximumCharacters = campaignList[ii].Creator.MaximumCharacters;
                ReturnValue[ii].Creator.MinimumCharacters = campaignList[ii].Creator.MinimumCharacters;
                ReturnValue[ii].Creator.Value = campaignList[ii].Creator.Value;
                ReturnValue[ii].Creator.Key = campaignList[ii].Creator.Key;
                ReturnValue[ii].Creator.OptionListDefined = campaignList[ii].Creator.OptionListDefined;
                ReturnValue[ii].Creator.OptionListExclusive = campaignList[ii].Creator.OptionListExclusive;
                ReturnValue[ii].Creator.Mandatory = campaignList[ii].Creator.Mandatory;
                ReturnValue[ii].Creator.OptionListId = campaignList[ii].Creator.OptionListId;
                ReturnValue[ii].Creator.ResourceId = campaignList[ii].Creator.ResourceId;
                ReturnValue[ii].Creator.Modifiable = campaignList[ii].Creator.Modifiable;
                ReturnValue[ii].Creator.FieldLabel = campaignList[ii].Creator.FieldLabel;
                ReturnValue[ii].Creator.FieldName = campaignList[ii].Creator.FieldName;
                ReturnValue[ii].Creator.Tag = campaignList[ii].Creator.Tag;

                ReturnValue[ii].Owner.MustBeUserOrGroupKey = campaignList[ii].Owner.MustBeUserOrGroupKey;
                ReturnValue[ii].Owner.MustBeUserKey = campaignList[ii].Owner.MustBeUserKey;
                ReturnValue[ii].Owner.MaximumCharacters = campaignList[ii].Owner.MaximumCharacters;
                ReturnValue[ii].Owner.MinimumCharacters = campaignList[ii].Owner.MinimumCharacters;
                ReturnValue[ii].Owner.Value = campaignList[ii].Owner.Value;
                ReturnValue[ii].Owner.Key = campaignList[ii].Owner.Key;
                ReturnValue[ii].Owner.OptionListDefined = campaignList[ii].Owner.OptionListDefined;
                ReturnValue[ii].Owner.OptionListExclusive = campaignList[ii].Owner.OptionListExclusive;
                ReturnValue[ii].Owner.Mandatory = campaignList[ii].Owner.Mandatory;
                ReturnValue[ii].Owner.OptionListId = campaignList[ii].Owner.OptionListId;
                ReturnValue[ii].Owner.ResourceId = campaignList[ii].Owner.ResourceId;
                ReturnValue[ii].Owner.Modifiable = campaignList[ii].Owner.Modifiable;
                ReturnValue[ii].Owner.FieldLabel = campaignList[ii].Owner.FieldLabel;
                ReturnValue[ii].Owner.FieldName = campaignList[ii].Owner.FieldName;
                ReturnValue[ii].Owner.Tag = campaignList[ii].Owner.Tag;

                // Budget and ForecastRevenue also carry DecimalPlaces alongside their value range.
                // It is copied so the caller gets the number of decimal places set on the source
                // field.
                ReturnValue[ii].Budget.DecimalPlaces = campaignList[ii].Budget.DecimalPlaces;
                ReturnValue[ii].Budget.MaximumValue = campaignList[ii].Budget.MaximumValue;
                ReturnValue[ii].Budget.MinimumValue = campaignList[ii].Budget.MinimumValue;
                ReturnValue[ii].Budget.Value = campaignList[ii].Budget.Value;
                ReturnValue[ii].Budget.Key = campaignList[ii].Budget.Key;
                ReturnValue[ii].Budget.OptionListDefined = campaignList[ii].Budget.OptionListDefined;
                ReturnValue[ii].Budget.OptionListExclusive = campaignList[ii].Budget.OptionListExclusive;
                ReturnValue[ii].Budget.Mandatory = campaignList[ii].Budget.Mandatory;
                ReturnValue[ii].Budget.OptionListId = campaignList[ii].Budget.OptionListId;
                ReturnValue[ii].Budget.ResourceId = campaignList[ii].Budget.ResourceId;
                ReturnValue[ii].Budget.Modifiable = campaignList[ii].Budget.Modifiable;
                ReturnValue[ii].Budget.FieldLabel = campaignList[ii].Budget.FieldLabel;
                ReturnValue[ii].Budget.FieldName = campaignList[ii].Budget.FieldName;
                ReturnValue[ii].Budget.Tag = campaignList[ii].Budget.Tag;

                ReturnValue[ii].ForecastRevenue.DecimalPlaces = campaignList[ii].ForecastRevenue.DecimalPlaces;
                ReturnValue[ii].ForecastRevenue.MaximumValue = campaignList[ii].ForecastRevenue.MaximumValue;
                ReturnValue[ii].ForecastRevenue.MinimumValue = campaignList[ii].ForecastRevenue.MinimumValue;
                ReturnValue[ii].ForecastRevenue.Value = campaignList[ii].ForecastRevenue.Value;
                ReturnValue[ii].ForecastRevenue.Key = campaignList[ii].ForecastRevenue.Key;
                ReturnValue[ii].ForecastRevenue.OptionListDefined = campaignList[ii].ForecastRevenue.OptionListDefined;
                ReturnValue[ii].ForecastRevenue.OptionListExclusive = campaignList[ii].ForecastRevenue.OptionListExclusive;
                ReturnValue[ii].ForecastRevenue.Mandatory = campaignList[ii].ForecastRevenue.Mandatory;
                ReturnValue[ii].ForecastRevenue.OptionListId = campaignList[ii].ForecastRevenue.OptionListId;
                ReturnValue[ii].ForecastRevenue.ResourceId = campaignList[ii].ForecastRevenue.ResourceId;
                ReturnValue[ii].ForecastRevenue.Modifiable = campaignList[ii].ForecastRevenue.Modifiable;
                ReturnValue[ii].ForecastRevenue.FieldLabel = campaignList[ii].ForecastRevenue.FieldLabel;
                ReturnValue[ii].ForecastRevenue.FieldName = campaignList[ii].ForecastRevenue.FieldName;
                ReturnValue[ii].ForecastRevenue.Tag = campaignList[ii].ForecastRevenue.Tag;

                ReturnValue[ii].Type.Value = campaignList[ii].Type.Value;
                ReturnValue[ii].Type.MaximumValue = campaignList[ii].Type.MaximumValue;
                ReturnValue[ii].Type.MinimumValue = campaignList[ii].Type.MinimumValue;
                ReturnValue[ii].Type.Key = campaignList[ii].Type.Key;
                ReturnValue[ii].Type.OptionListDefined = campaignList[ii].Type.OptionListDefined;
                ReturnValue[ii].Type.OptionListExclusive = campaignList[ii].Type.OptionListExclusive;
                ReturnValue[ii].Type.Mandatory = campaignList[ii].Type.Mandatory;
                ReturnValue[ii].Type.OptionListId = campaignList[ii].Type.OptionListId;
                ReturnValue[ii].Type.ResourceId = campaignList[ii].Type.ResourceId;
                ReturnValue[ii].Type.Modifiable = campaignList[ii].Type.Modifiable;
                ReturnValue[ii].Type.FieldLabel = campaignList[ii].Type.FieldLabel;
                ReturnValue[ii].Type.FieldName = campaignList[ii].Type.FieldName;
                ReturnValue[ii].Type.Tag = campaignList[ii].Type.Tag;

                ReturnValue[ii].TypeName.MustBeUserOrGroupKey = campaignList[ii].TypeName.MustBeUserOrGroupKey;
                ReturnValue[ii].TypeName.MustBeUserKey = campaignList[ii].TypeName.MustBeUserKey;
                ReturnValue[ii].TypeName.MaximumCharacters = campaignList[ii].TypeName.MaximumCharacters;
                ReturnValue[ii].TypeName.MinimumCharacters = campaignList[ii].TypeName.MinimumCharacters;
                ReturnValue[ii].TypeName.Value = campaignList[ii].TypeName.Value;
                ReturnValue[ii].TypeName.Key = campaignList[ii].TypeName.Key;
                ReturnValue[ii].TypeName.OptionListDefined = campaignList[ii].TypeName.OptionListDefined;
                ReturnValue[ii].TypeName.OptionListExclusive = campaignList[ii].TypeName.OptionListExclusive;
                ReturnValue[ii].TypeName.Mandatory = campaignList[ii].TypeName.Mandatory;
                ReturnValue[ii].TypeName.OptionListId = campaignList[ii].TypeName.OptionListId;
                ReturnValue[ii].TypeName.ResourceId = campaignList[ii].TypeName.ResourceId;
                ReturnValue[ii].TypeName.Modifiable = campaignList[ii].TypeName.Modifiable;
                ReturnValue[ii].TypeName.FieldLabel = campaignList[ii].TypeName.FieldLabel;
                ReturnValue[ii].TypeName.FieldName = campaignList[ii].TypeName.FieldName;
                ReturnValue[ii].TypeName.Tag = campaignList[ii].TypeName.Tag;

                ReturnValue[ii].StatusName.MustBeUserOrGroupKey = campaignList[ii].StatusName.MustBeUserOrGroupKey;
                ReturnValue[ii].StatusName.MustBeUserKey = campaignList[ii].StatusName.MustBeUserKey;
                ReturnValue[ii].StatusName.MaximumCharacters = campaignList[ii].StatusName.MaximumCharacters;
                ReturnValue[ii].StatusName.MinimumCharacters = campaignList[ii].StatusName.MinimumCharacters;
                ReturnValue[ii].StatusName.Value = campaignList[ii].StatusName.Value;
                ReturnValue[ii].StatusName.Key = campaignList[ii].StatusName.Key;
                ReturnValue[ii].StatusName.OptionListDefined = campaignList[ii].StatusName.OptionListDefined;
                ReturnValue[ii].StatusName.OptionListExclusive = campaignList[ii].StatusName.OptionListExclusive;
                ReturnValue[ii].StatusName.Mandatory = campaignList[ii].StatusName.Mandatory;
                ReturnValue[ii].StatusName.OptionListId = campaignList[ii].StatusName.OptionListId;
                ReturnValue[ii].StatusName.ResourceId = campaignList[ii].StatusName.ResourceId;
                ReturnValue[ii].StatusName.Modifiable = campaignList[ii].StatusName.Modifiable;
                ReturnValue[ii].StatusName.FieldLabel = campaignList[ii].StatusName.FieldLabel;
                ReturnValue[ii].StatusName.FieldName = campaignList[ii].StatusName.FieldName;
                ReturnValue[ii].StatusName.Tag = campaignList[ii].StatusName.Tag;

                // TemplateDuration is copied with the character-field members, such as
                // MaximumCharacters and MustBeUserKey, not with a numeric range.
                ReturnValue[ii].TemplateDuration.MustBeUserOrGroupKey = campaignList[ii].TemplateDuration.MustBeUserOrGroupKey;
                ReturnValue[ii].TemplateDuration.MustBeUserKey = campaignList[ii].TemplateDuration.MustBeUserKey;
                ReturnValue[ii].TemplateDuration.MaximumCharacters = campaignList[ii].TemplateDuration.MaximumCharacters;
                ReturnValue[ii].TemplateDuration.MinimumCharacters = campaignList[ii].TemplateDuration.MinimumCharacters;
                ReturnValue[ii].TemplateDuration.Value = campaignList[ii].TemplateDuration.Value;
                ReturnValue[ii].TemplateDuration.Key = campaignList[ii].TemplateDuration.Key;
                ReturnValue[ii].TemplateDuration.OptionListDefined = campaignList[ii].TemplateDuration.OptionListDefined;
                ReturnValue[ii].TemplateDuration.OptionListExclusive = campaignList[ii].TemplateDuration.OptionListExclusive;
                ReturnValue[ii].TemplateDuration.Mandatory = campaignList[ii].TemplateDuration.Mandatory;
                ReturnValue[ii].TemplateDuration.OptionListId = campaignList[ii].TemplateDuration.OptionListId;
                ReturnValue[ii].TemplateDuration.ResourceId = campaignList[ii].TemplateDuration.ResourceId;
                ReturnValue[ii].TemplateDuration.Modifiable = campaignList[ii].TemplateDuration.Modifiable;
                ReturnValue[ii].TemplateDuration.FieldLabel = campaignList[ii].TemplateDuration.FieldLabel;
                ReturnValue[ii].TemplateDuration.FieldName = campaignList[ii].TemplateDuration.FieldName;
                ReturnValue[ii].TemplateDuration.Tag = campaignList[ii].TemplateDuration.Tag;

                ReturnValue[ii].TemplateDescription.MustBeUserOrGroupKey = campaignList[ii].TemplateDescription.MustBeUserOrGroupKey;
                ReturnValue[ii].TemplateDescription.MustBeUserKey = campaignList[ii].TemplateDescription.MustBeUserKey;
                ReturnValue[ii].TemplateDescription.MaximumCharacters = campaignList[ii].TemplateDescription.MaximumCharacters;
                ReturnValue[ii].TemplateDescription.MinimumCharacters = campaignList[ii].TemplateDescription.MinimumCharacters;
                ReturnValue[ii].TemplateDescription.Value = campaignList[ii].TemplateDescription.Value;
                ReturnValue[ii].TemplateDescription.Key = campaignList[ii].TemplateDescription.Key;
                ReturnValue[ii].TemplateDescription.OptionListDefined = campaignList[ii].TemplateDescription.OptionListDefined;
                ReturnValue[ii].TemplateDescription.OptionListExclusive = campaignList[ii].TemplateDescription.OptionListExclusive;
                ReturnValue[ii].TemplateDescription.Mandatory = campaignList[ii].TemplateDescription.Mandatory;
                ReturnValue[ii].TemplateDescription.OptionListId = campaignList[ii].TemplateDescription.OptionListId;
                ReturnValue[ii].TemplateDescription.ResourceId = campaignList[ii].TemplateDescription.ResourceId;
                ReturnValue[ii].TemplateDescription.Modifiable = campaignList[ii].TemplateDescription.Modifiable;
                ReturnValue[ii].TemplateDescription.FieldLabel = campaignList[ii].TemplateDescription.FieldLabel;
                ReturnValue[ii].TemplateDescription.FieldName = campaignList[ii].TemplateDescription.FieldName;
                ReturnValue[ii].TemplateDescription.Tag = campaignList[ii].TemplateDescription.Tag;

                ReturnValue[ii].ModifiedBy.MustBeUserOrGroupKey = campaignList[ii].ModifiedBy.MustBeUserOrGroupKey;
                ReturnValue[ii].ModifiedBy.MustBeUserKey = campaignList[ii].ModifiedBy.MustBeUserKey;
                ReturnValue[ii].ModifiedBy.MaximumCharacters = campaignList[ii].ModifiedBy.MaximumCharacters;
                ReturnValue[ii].ModifiedBy.MinimumCharacters = campaignList[ii].ModifiedBy.MinimumCharacters;
                ReturnValue[ii].ModifiedBy.Value = campaignList[ii].ModifiedBy.Value;
                ReturnValue[ii].ModifiedBy.Key = campaignList[ii].ModifiedBy.Key;
                ReturnValue[ii].ModifiedBy.OptionListDefined = campaignList[ii].ModifiedBy.OptionListDefined;
                ReturnValue[ii].ModifiedBy.OptionListExclusive = campaignList[ii].ModifiedBy.OptionListExclusive;
                ReturnValue[ii].ModifiedBy.Mandatory = campaignList[ii].ModifiedBy.Mandatory;
                ReturnValue[ii].ModifiedBy.OptionListId = campaignList[ii].ModifiedBy.OptionListId;
                ReturnValue[ii].ModifiedBy.ResourceId = campaignList[ii].ModifiedBy.ResourceId;
                ReturnValue[ii].ModifiedBy.Modifiable = campaignList[ii].ModifiedBy.Modifiable;
                ReturnValue[ii].ModifiedBy.FieldLabel = campaignList[ii].ModifiedBy.FieldLabel;
                ReturnValue[ii].ModifiedBy.FieldName = campaignList[ii].ModifiedBy.FieldName;
                ReturnValue[ii].ModifiedBy.Tag = campaignList[ii].ModifiedBy.Tag;

                ReturnValue[ii].LastUpdateDate.NullPossible = campaignList[ii].LastUpdateDate.NullPossible;
                ReturnValue[ii].LastUpdateDate.TimeValue = campaignList[ii].LastUpdateDate.TimeValue;
                ReturnValue[ii].LastUpdateDate.DateValue = campaignList[ii].LastUpdateDate.DateValue;
                ReturnValue[ii].LastUpdateDate.Value = campaignList[ii].LastUpdateDate.Value;
                ReturnValue[ii].LastUpdateDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[ii].LastUpdateDate.Key = campaignList[ii].LastUpdateDate.Key;
                ReturnValue[ii].LastUpdateDate.OptionListDefined = campaignList[ii].LastUpdateDate.OptionListDefined;
                ReturnValue[ii].LastUpdateDate.OptionListExclusive = campaignList[ii].LastUpdateDate.OptionListExclusive;
                ReturnValue[ii].LastUpdateDate.Mandatory = campaignList[ii].LastUpdateDate.Mandatory;
                ReturnValue[ii].LastUpdateDate.OptionListId = campaignList[ii].LastUpdateDate.OptionListId;
                ReturnValue[ii].LastUpdateDate.ResourceId = campaignList[ii].LastUpdateDate.ResourceId;
                ReturnValue[ii].LastUpdateDate.Modifiable = campaignList[ii].LastUpdateDate.Modifiable;
                ReturnValue[ii].LastUpdateDate.FieldLabel = campaignList[ii].LastUpdateDate.FieldLabel;
                ReturnValue[ii].LastUpdateDate.FieldName = campaignList[ii].LastUpdateDate.FieldName;
                ReturnValue[ii].LastUpdateDate.Tag = campaignList[ii].LastUpdateDate.Tag;

                // This is the campaign record's own Key, separate from the Key copied for each
                // field above. It is set last but does not depend on the field blocks.
                ReturnValue[ii].Key = campaignList[ii].Key;
            }
        }
        catch (MxException MxException)
        {
            // Only MxException is turned into a false return. Any other exception is not caught
            // here and leaves the method, so the ASMX runtime reports it to the client as a SOAP
            // fault instead of through errMsg.
            bRet = false;    //failure
            //set fields
            errMsg = new ErrorMessage();
            // Both texts are taken from the caught exception. ReturnValue is not reset here.
            errMsg.Detail = MxException.ErrorDetail;
            errMsg.Message = MxException.ErrorMessage;
        }
        // This is the single exit: true after a full copy, false only after an MxException was
        // caught.
        return bRet;
    }
}
