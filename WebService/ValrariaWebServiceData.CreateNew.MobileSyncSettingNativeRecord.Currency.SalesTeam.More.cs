using Valraria.Data;
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Returns a mobile sync setting filled with the data library's defaults. The result is true
    /// with the record on success, or false with errMsg on an MxException.
    /// </summary>
    [WebMethod]
    public bool CreateNewMobileSyncSettingNativeRecord(out MobileSyncSettingNativeRecord NewMobileSyncSettingNativeRecord,
                               out ErrorMessage errMsg)
    {
        // Only the catch block sets this to false, so any path that completes the copy reports
        // success.
        bool result = true;
        // C# requires both out parameters to be assigned on every path. They start as null so the
        // failure path can return without building a record.
        NewMobileSyncSettingNativeRecord = null;
        errMsg = null;
        try
        {
            // The library constructor supplies the defaults. If it throws an MxException, the out
            // record is still null when the catch runs.
            Valraria.Data.MobileSyncSettingNativeRecord mobileSyncSettingNativeRecord = new Valraria.Data.MobileSyncSettingNativeRecord();
            // From here on, an MxException leaves the out record non-null but holding only the
            // members copied so far. Callers should test the return value rather than the record
            // for null.
            NewMobileSyncSettingNativeRecord = new MobileSyncSettingNativeRecord();
            // Members are copied one by one. A member added to the library type never reaches the
            // client unless a line for it is added here.
            NewMobileSyncSettingNativeRecord.Record_Id = mobileSyncSettingNativeRecord.Record_Id;
            NewMobileSyncSettingNativeRecord.Personal = mobileSyncSettingNativeRecord.Personal;
            NewMobileSyncSettingNativeRecord.Enabled = mobileSyncSettingNativeRecord.Enabled;
            NewMobileSyncSettingNativeRecord.RecurType = mobileSyncSettingNativeRecord.RecurType;
            NewMobileSyncSettingNativeRecord.RecurDataInt = mobileSyncSettingNativeRecord.RecurDataInt;
            NewMobileSyncSettingNativeRecord.RecurDataDate = mobileSyncSettingNativeRecord.RecurDataDate;
            NewMobileSyncSettingNativeRecord.MaxUserId = mobileSyncSettingNativeRecord.MaxUserId;
            NewMobileSyncSettingNativeRecord.ExtType = mobileSyncSettingNativeRecord.ExtType;
            NewMobileSyncSettingNativeRecord.ExtDbUserId = mobileSyncSettingNativeRecord.ExtDbUserId;
            NewMobileSyncSettingNativeRecord.ExtDbPassword = mobileSyncSettingNativeRecord.ExtDbPassword;
            NewMobileSyncSettingNativeRecord.SyncTable = mobileSyncSettingNativeRecord.SyncTable;
            NewMobileSyncSettingNativeRecord.SyncCriteria = mobileSyncSettingNativeRecord.SyncCriteria;
            NewMobileSyncSettingNativeRecord.SyncCriteriaExt = mobileSyncSettingNativeRecord.SyncCriteriaExt;
            NewMobileSyncSettingNativeRecord.MaxExtraInfo = mobileSyncSettingNativeRecord.MaxExtraInfo;
            NewMobileSyncSettingNativeRecord.ExtExtraInfo = mobileSyncSettingNativeRecord.ExtExtraInfo;
        }

        catch (MxException e)
        {
            // Only MxException is caught. Any other exception, including a NullReferenceException
            // from a missing nested object, propagates out of the web method.
            result = false;
            errMsg = new ErrorMessage();
            // The library's ErrorDetail and ErrorMessage map to Detail and Message.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // On success errMsg stays null, so a client can rely on either the return value or a null
        // errMsg.
        return result;
    }

    /// <summary>
    /// Returns a currency whose field objects mirror the library defaults, including each field's
    /// limits, option-list settings and labels, not just its value. The success and failure
    /// contract is the same as for the mobile sync setting.
    /// </summary>
    [WebMethod]
    public bool CreateNewCurrency(out Currency NewCurrency,
                               out ErrorMessage errMsg)
    {
        bool result = true;
        NewCurrency = null;
        errMsg = null;
        try
        {
            // The qualified name selects the library type. The unqualified Currency is the type
            // the out parameter uses.
            Valraria.Data.Currency currency = new Valraria.Data.Currency();
            NewCurrency = new Currency();
            // This relies on the Currency constructor having created ShortName and every other
            // nested field object. A null one throws a NullReferenceException, which the catch
            // below does not handle.
            NewCurrency.ShortName.MustBeUserOrGroupKey = currency.ShortName.MustBeUserOrGroupKey;
            NewCurrency.ShortName.MustBeUserKey = currency.ShortName.MustBeUserKey;
            NewCurrency.ShortName.MaximumCharacters = currency.ShortName.MaximumCharacters;
            NewCurrency.ShortName.MinimumCharacters = currency.ShortName.MinimumCharacters;
            NewCurrency.ShortName.Value = currency.ShortName.Value;
            NewCurrency.ShortName.Key = currency.ShortName.Key;
            NewCurrency.ShortName.OptionListDefined = currency.ShortName.OptionListDefined;
            NewCurrency.ShortName.OptionListExclusive = currency.ShortName.OptionListExclusive;
            NewCurrency.ShortName.Mandatory = currency.ShortName.Mandatory;
            NewCurrency.ShortName.OptionListId = currency.ShortName.OptionListId;
            NewCurrency.ShortName.ResourceId = currency.ShortName.ResourceId;
            NewCurrency.ShortName.Modifiable = currency.ShortName.Modifiable;
            NewCurrency.ShortName.FieldLabel = currency.ShortName.FieldLabel;
            NewCurrency.ShortName.FieldName = currency.ShortName.FieldName;
            NewCurrency.ShortName.Tag = currency.ShortName.Tag;
            // Name, Prefix, Creator, ModifiedBy and Requestor are text fields, and each copies the
            // same fifteen members as ShortName. A change to one block usually belongs in all of
            // them.
            NewCurrency.Name.MustBeUserOrGroupKey = currency.Name.MustBeUserOrGroupKey;
            NewCurrency.Name.MustBeUserKey = currency.Name.MustBeUserKey;
            NewCurrency.Name.MaximumCharacters = currency.Name.MaximumCharacters;
            NewCurrency.Name.MinimumCharacters = currency.Name.MinimumCharacters;
            NewCurrency.Name.Value = currency.Name.Value;
            NewCurrency.Name.Key = currency.Name.Key;
            NewCurrency.Name.OptionListDefined = currency.Name.OptionListDefined;
            NewCurrency.Name.OptionListExclusive = currency.Name.OptionListExclusive;
            NewCurrency.Name.Mandatory = currency.Name.Mandatory;
            NewCurrency.Name.OptionListId = currency.Name.OptionListId;
            NewCurrency.Name.ResourceId = currency.Name.ResourceId;
            NewCurrency.Name.Modifiable = currency.Name.Modifiable;
            NewCurrency.Name.FieldLabel = currency.Name.FieldLabel;
            NewCurrency.Name.FieldName = currency.Name.FieldName;
            NewCurrency.Name.Tag = currency.Name.Tag;
            NewCurrency.Prefix.MustBeUserOrGroupKey = currency.Prefix.MustBeUserOrGroupKey;
            NewCurrency.Prefix.MustBeUserKey = currency.Prefix.MustBeUserKey;
            NewCurrency.Prefix.MaximumCharacters = currency.Prefix.MaximumCharacters;
            NewCurrency.Prefix.MinimumCharacters = currency.Prefix.MinimumCharacters;
            NewCurrency.Prefix.Value = currency.Prefix.Value;
            NewCurrency.Prefix.Key = currency.Prefix.Key;
            NewCurrency.Prefix.OptionListDefined = currency.Prefix.OptionListDefined;
            NewCurrency.Prefix.OptionListExclusive = currency.Prefix.OptionListExclusive;
            NewCurrency.Prefix.Mandatory = currency.Prefix.Mandatory;
            NewCurrency.Prefix.OptionListId = currency.Prefix.OptionListId;
            NewCurrency.Prefix.ResourceId = currency.Prefix.ResourceId;
            NewCurrency.Prefix.Modifiable = currency.Prefix.Modifiable;
            NewCurrency.Prefix.FieldLabel = currency.Prefix.FieldLabel;
            NewCurrency.Prefix.FieldName = currency.Prefix.FieldName;
            NewCurrency.Prefix.Tag = currency.Prefix.Tag;
            // Date fields carry NullPossible, TimeValue and DateValue in place of the key and
            // character-count rules of the text fields.
            NewCurrency.CreationDate.NullPossible = currency.CreationDate.NullPossible;
            NewCurrency.CreationDate.TimeValue = currency.CreationDate.TimeValue;
            NewCurrency.CreationDate.DateValue = currency.CreationDate.DateValue;
            NewCurrency.CreationDate.Value = currency.CreationDate.Value;
            // The pattern is read from the static MxDateTime member, not from currency.CreationDate.
            // CreationDate, LastModifyDate and CurrentRateEffectiveDate therefore always receive
            // the same pattern.
            NewCurrency.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCurrency.CreationDate.Key = currency.CreationDate.Key;
            NewCurrency.CreationDate.OptionListDefined = currency.CreationDate.OptionListDefined;
            NewCurrency.CreationDate.OptionListExclusive = currency.CreationDate.OptionListExclusive;
            NewCurrency.CreationDate.Mandatory = currency.CreationDate.Mandatory;
            NewCurrency.CreationDate.OptionListId = currency.CreationDate.OptionListId;
            NewCurrency.CreationDate.ResourceId = currency.CreationDate.ResourceId;
            NewCurrency.CreationDate.Modifiable = currency.CreationDate.Modifiable;
            NewCurrency.CreationDate.FieldLabel = currency.CreationDate.FieldLabel;
            NewCurrency.CreationDate.FieldName = currency.CreationDate.FieldName;
            NewCurrency.CreationDate.Tag = currency.CreationDate.Tag;
            NewCurrency.LastModifyDate.NullPossible = currency.LastModifyDate.NullPossible;
            NewCurrency.LastModifyDate.TimeValue = currency.LastModifyDate.TimeValue;
            NewCurrency.LastModifyDate.DateValue = currency.LastModifyDate.DateValue;
            NewCurrency.LastModifyDate.Value = currency.LastModifyDate.Value;
            NewCurrency.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCurrency.LastModifyDate.Key = currency.LastModifyDate.Key;
            NewCurrency.LastModifyDate.OptionListDefined = currency.LastModifyDate.OptionListDefined;
            NewCurrency.LastModifyDate.OptionListExclusive = currency.LastModifyDate.OptionListExclusive;
            NewCurrency.LastModifyDate.Mandatory = currency.LastModifyDate.Mandatory;
            NewCurrency.LastModifyDate.OptionListId = currency.LastModifyDate.OptionListId;
            NewCurrency.LastModifyDate.ResourceId = currency.LastModifyDate.ResourceId;
            NewCurrency.LastModifyDate.Modifiable = currency.LastModifyDate.Modifiable;
            NewCurrency.LastModifyDate.FieldLabel = currency.LastModifyDate.FieldLabel;
            NewCurrency.LastModifyDate.FieldName = currency.LastModifyDate.FieldName;
            NewCurrency.LastModifyDate.Tag = currency.LastModifyDate.Tag;
            NewCurrency.Creator.MustBeUserOrGroupKey = currency.Creator.MustBeUserOrGroupKey;
            NewCurrency.Creator.MustBeUserKey = currency.Creator.MustBeUserKey;
            NewCurrency.Creator.MaximumCharacters = currency.Creator.MaximumCharacters;
            NewCurrency.Creator.MinimumCharacters = currency.Creator.MinimumCharacters;
            NewCurrency.Creator.Value = currency.Creator.Value;
            NewCurrency.Creator.Key = currency.Creator.Key;
            NewCurrency.Creator.OptionListDefined = currency.Creator.OptionListDefined;
            NewCurrency.Creator.OptionListExclusive = currency.Creator.OptionListExclusive;
            NewCurrency.Creator.Mandatory = currency.Creator.Mandatory;
            NewCurrency.Creator.OptionListId = currency.Creator.OptionListId;
            NewCurrency.Creator.ResourceId = currency.Creator.ResourceId;
            NewCurrency.Creator.Modifiable = currency.Creator.Modifiable;
            NewCurrency.Creator.FieldLabel = currency.Creator.FieldLabel;
            NewCurrency.Creator.FieldName = currency.Creator.FieldName;
            NewCurrency.Creator.Tag = currency.Creator.Tag;
            NewCurrency.ModifiedBy.MustBeUserOrGroupKey = currency.ModifiedBy.MustBeUserOrGroupKey;
            NewCurrency.ModifiedBy.MustBeUserKey = currency.ModifiedBy.MustBeUserKey;
            NewCurrency.ModifiedBy.MaximumCharacters = currency.ModifiedBy.MaximumCharacters;
            NewCurrency.ModifiedBy.MinimumCharacters = currency.ModifiedBy.MinimumCharacters;
            NewCurrency.ModifiedBy.Value = currency.ModifiedBy.Value;
            NewCurrency.ModifiedBy.Key = currency.ModifiedBy.Key;
            NewCurrency.ModifiedBy.OptionListDefined = currency.ModifiedBy.OptionListDefined;
            NewCurrency.ModifiedBy.OptionListExclusive = currency.ModifiedBy.OptionListExclusive;
            NewCurrency.ModifiedBy.Mandatory = currency.ModifiedBy.Mandatory;
            NewCurrency.ModifiedBy.OptionListId = currency.ModifiedBy.OptionListId;
            NewCurrency.ModifiedBy.ResourceId = currency.ModifiedBy.ResourceId;
            NewCurrency.ModifiedBy.Modifiable = currency.ModifiedBy.Modifiable;
            NewCurrency.ModifiedBy.FieldLabel = currency.ModifiedBy.FieldLabel;
            NewCurrency.ModifiedBy.FieldName = currency.ModifiedBy.FieldName;
            NewCurrency.ModifiedBy.Tag = currency.ModifiedBy.Tag;
            // CurrentRate is a numeric field. It carries DecimalPlaces and value bounds in place
            // of character limits.
            NewCurrency.CurrentRate.DecimalPlaces = currency.CurrentRate.DecimalPlaces;
            NewCurrency.CurrentRate.MaximumValue = currency.CurrentRate.MaximumValue;
            NewCurrency.CurrentRate.MinimumValue = currency.CurrentRate.MinimumValue;
            NewCurrency.CurrentRate.Value = currency.CurrentRate.Value;
            NewCurrency.CurrentRate.Key = currency.CurrentRate.Key;
            NewCurrency.CurrentRate.OptionListDefined = currency.CurrentRate.OptionListDefined;
            NewCurrency.CurrentRate.OptionListExclusive = currency.CurrentRate.OptionListExclusive;
            NewCurrency.CurrentRate.Mandatory = currency.CurrentRate.Mandatory;
            NewCurrency.CurrentRate.OptionListId = currency.CurrentRate.OptionListId;
            NewCurrency.CurrentRate.ResourceId = currency.CurrentRate.ResourceId;
            NewCurrency.CurrentRate.Modifiable = currency.CurrentRate.Modifiable;
            NewCurrency.CurrentRate.FieldLabel = currency.CurrentRate.FieldLabel;
            NewCurrency.CurrentRate.FieldName = currency.CurrentRate.FieldName;
            NewCurrency.CurrentRate.Tag = currency.CurrentRate.Tag;
            NewCurrency.CurrentRateEffectiveDate.NullPossible = currency.CurrentRateEffectiveDate.NullPossible;
            NewCurrency.CurrentRateEffectiveDate.TimeValue = currency.CurrentRateEffectiveDate.TimeValue;
            NewCurrency.CurrentRateEffectiveDate.DateValue = currency.CurrentRateEffectiveDate.DateValue;
            NewCurrency.CurrentRateEffectiveDate.Value = currency.CurrentRateEffectiveDate.Value;
            NewCurrency.CurrentRateEffectiveDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCurrency.CurrentRateEffectiveDate.Key = currency.CurrentRateEffectiveDate.Key;
            NewCurrency.CurrentRateEffectiveDate.OptionListDefined = currency.CurrentRateEffectiveDate.OptionListDefined;
            NewCurrency.CurrentRateEffectiveDate.OptionListExclusive = currency.CurrentRateEffectiveDate.OptionListExclusive;
            NewCurrency.CurrentRateEffectiveDate.Mandatory = currency.CurrentRateEffectiveDate.Mandatory;
            NewCurrency.CurrentRateEffectiveDate.OptionListId = currency.CurrentRateEffectiveDate.OptionListId;
            NewCurrency.CurrentRateEffectiveDate.ResourceId = currency.CurrentRateEffectiveDate.ResourceId;
            NewCurrency.CurrentRateEffectiveDate.Modifiable = currency.CurrentRateEffectiveDate.Modifiable;
            NewCurrency.CurrentRateEffectiveDate.FieldLabel = currency.CurrentRateEffectiveDate.FieldLabel;
            NewCurrency.CurrentRateEffectiveDate.FieldName = currency.CurrentRateEffectiveDate.FieldName;
            NewCurrency.CurrentRateEffectiveDate.Tag = currency.CurrentRateEffectiveDate.Tag;
            NewCurrency.Requestor.MustBeUserOrGroupKey = currency.Requestor.MustBeUserOrGroupKey;
            NewCurrency.Requestor.MustBeUserKey = currency.Requestor.MustBeUserKey;
            NewCurrency.Requestor.MaximumCharacters = currency.Requestor.MaximumCharacters;
            NewCurrency.Requestor.MinimumCharacters = currency.Requestor.MinimumCharacters;
            NewCurrency.Requestor.Value = currency.Requestor.Value;
            NewCurrency.Requestor.Key = currency.Requestor.Key;
            NewCurrency.Requestor.OptionListDefined = currency.Requestor.OptionListDefined;
            NewCurrency.Requestor.OptionListExclusive = currency.Requestor.OptionListExclusive;
            NewCurrency.Requestor.Mandatory = currency.Requestor.Mandatory;
            NewCurrency.Requestor.OptionListId = currency.Requestor.OptionListId;
            NewCurrency.Requestor.ResourceId = currency.Requestor.ResourceId;
            NewCurrency.Requestor.Modifiable = currency.Requestor.Modifiable;
            NewCurrency.Requestor.FieldLabel = currency.Requestor.FieldLabel;
            NewCurrency.Requestor.FieldName = currency.Requestor.FieldName;
            NewCurrency.Requestor.Tag = currency.Requestor.Tag;
            // Record-level members follow the field objects. They are plain values and need no
            // nested object on the target.
            NewCurrency.IsCorporateCurrency = currency.IsCorporateCurrency;
            NewCurrency.Key = currency.Key;
        }

        catch (MxException e)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return result;
    }

	/// <summary>
	/// Returns a sales team filled with library defaults. Name uses the same fifteen-member
	/// text-field copy as the currency fields.
	/// </summary>
	[WebMethod]
	public bool CreateNewSalesTeam(out SalesTeam NewSalesTeam,
							   out ErrorMessage errMsg)
	{
		bool result = true;
		NewSalesTeam = null;
		errMsg = null;
		try
		{
			Valraria.Data.SalesTeam salesTeam = new Valraria.Data.SalesTeam();
			// A NullReferenceException here would mean the SalesTeam constructor left Name null.
			// That exception is not caught.
			NewSalesTeam = new SalesTeam();
            NewSalesTeam.Name.MustBeUserOrGroupKey = salesTeam.Name.MustBeUserOrGroupKey;
            NewSalesTeam.Name.MustBeUserKey = salesTeam.Name.MustBeUserKey;
            NewSalesTeam.Name.MaximumCharacters = salesTeam.Name.MaximumCharacters;
            NewSalesTeam.Name.MinimumCharacters = salesTeam.Name.MinimumCharacters;
            NewSalesTeam.Name.Value = salesTeam.Name.Value;
            NewSalesTeam.Name.Key = salesTeam.Name.Key;
            NewSalesTeam.Name.OptionListDefined = salesTeam.Name.OptionListDefined;
            NewSalesTeam.Name.OptionListExclusive = salesTeam.Name.OptionListExclusive;
            NewSalesTeam.Name.Mandatory = salesTeam.Name.Mandatory;
            NewSalesTeam.Name.OptionListId = salesTeam.Name.OptionListId;
            NewSalesTeam.Name.ResourceId = salesTeam.Name.ResourceId;
            NewSalesTeam.Name.Modifiable = salesTeam.Name.Modifiable;
            NewSalesTeam.Name.FieldLabel = salesTeam.Name.FieldLabel;
            NewSalesTeam.Name.FieldName = salesTeam.Name.FieldName;
            NewSalesTeam.Name.Tag = salesTeam.Name.Tag;
			// Type, TeamId and Key are copied as single values after the Name field object.
			NewSalesTeam.Type = salesTeam.Type;
			NewSalesTeam.TeamId = salesTeam.TeamId;
			NewSalesTeam.Key = salesTeam.Key;
		}

		catch (MxException e)
		{
			result = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return result;
	}

	#region WebService Methods

	/// <summary>
	/// Returns a team member filled with library defaults. All of its members are flat values, so
	/// there are no nested field objects to copy.
	/// </summary>
	[WebMethod]
	public bool CreateNewTeamMember(out TeamMember NewTeamMember,
								out ErrorMessage errMsg)
	{
		bool result = true;
		NewTeamMember = null;
		errMsg = null;
		try
		{
			Valraria.Data.TeamMember teamMember = new Valraria.Data.TeamMember();
			NewTeamMember = new TeamMember();
            NewTeamMember.MemberRight = teamMember.MemberRight;
            NewTeamMember.MemberRole = teamMember.MemberRole;
            NewTeamMember.UserName = teamMember.UserName;
            // User and Team are copied as returned by the library. Nothing links them to an
            // existing sales or marketing team at this point.
            NewTeamMember.User = teamMember.User;
            NewTeamMember.Team = teamMember.Team;
			NewTeamMember.Key = teamMember.Key;
		}

		catch (MxException e)
		{
			result = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return result;
	}

	#endregion

	#region Marketing

	#region Marketing Team

	#region WebService Methods

	/// <summary>
	/// Returns a marketing team filled with library defaults. The body mirrors CreateNewSalesTeam
	/// member for member, so a change to one usually belongs in the other.
	/// </summary>
	[WebMethod]
	public bool CreateNewMarketingTeam(out MarketingTeam NewMarketingTeam,
								   out ErrorMessage errMsg)
	{
		bool result = true;
		NewMarketingTeam = null;
		errMsg = null;
		try
		{
			Valraria.Data.MarketingTeam marketingTeam = new Valraria.Data.MarketingTeam();
			NewMarketingTeam = new MarketingTeam();
            // This relies on the MarketingTeam constructor having created Name. A null Name throws
            // a NullReferenceException, which is not caught.
            NewMarketingTeam.Name.MustBeUserOrGroupKey = marketingTeam.Name.MustBeUserOrGroupKey;
            NewMarketingTeam.Name.MustBeUserKey = marketingTeam.Name.MustBeUserKey;
            NewMarketingTeam.Name.MaximumCharacters = marketingTeam.Name.MaximumCharacters;
            NewMarketingTeam.Name.MinimumCharacters = marketingTeam.Name.MinimumCharacters;
            NewMarketingTeam.Name.Value = marketingTeam.Name.Value;
            NewMarketingTeam.Name.Key = marketingTeam.Name.Key;
            NewMarketingTeam.Name.OptionListDefined = marketingTeam.Name.OptionListDefined;
            NewMarketingTeam.Name.OptionListExclusive = marketingTeam.Name.OptionListExclusive;
            NewMarketingTeam.Name.Mandatory = marketingTeam.Name.Mandatory;
            NewMarketingTeam.Name.OptionListId = marketingTeam.Name.OptionListId;
            NewMarketingTeam.Name.ResourceId = marketingTeam.Name.ResourceId;
            NewMarketingTeam.Name.Modifiable = marketingTeam.Name.Modifiable;
            NewMarketingTeam.Name.FieldLabel = marketingTeam.Name.FieldLabel;
            NewMarketingTeam.Name.FieldName = marketingTeam.Name.FieldName;
            NewMarketingTeam.Name.Tag = marketingTeam.Name.Tag;
			NewMarketingTeam.Type = marketingTeam.Type;
			NewMarketingTeam.TeamId = marketingTeam.TeamId;
			NewMarketingTeam.Key = marketingTeam.Key;
		}

		catch (MxException e)
		{
			result = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return result;
	}

    /// <summary>
    /// Returns a customization filled with library defaults, together with the XML tag names the
    /// library uses for customization data.
    /// </summary>
    [WebMethod]
    public bool CreateNewCustomization(out Customization NewCustomization, out ErrorMessage errMsg)
    {
        bool result = true;
        NewCustomization = null;
        errMsg = null;
        try
        {
            // The instance supplies only the five members copied at the end. The tag names come
            // from the class itself.
            Valraria.Data.Customization customization = new Valraria.Data.Customization();
            NewCustomization = new Customization();

            // The XmlTag_ members are static on the library class and are the same for every call.
            // They are copied into each returned record so the client receives them along with the
            // data.
            NewCustomization.XmlTag_Customization = Valraria.Data.Customization.XmlTag_Customization;
            NewCustomization.XmlTag_Customization_ID = Valraria.Data.Customization.XmlTag_Customization_ID;
            NewCustomization.XmlTag_Description = Valraria.Data.Customization.XmlTag_Description;
            NewCustomization.XmlTag_Customization_Entities = Valraria.Data.Customization.XmlTag_Customization_Entities;
            NewCustomization.XmlTag_Customization_Entity = Valraria.Data.Customization.XmlTag_Customization_Entity;
            NewCustomization.XmlTag_Class = Valraria.Data.Customization.XmlTag_Class;
            NewCustomization.XmlTag_String = Valraria.Data.Customization.XmlTag_String;
            NewCustomization.XmlTag_Resource_Category = Valraria.Data.Customization.XmlTag_Resource_Category;
            NewCustomization.XmlTag_Resource_ID = Valraria.Data.Customization.XmlTag_Resource_ID;
            NewCustomization.XmlTag_Default_Value = Valraria.Data.Customization.XmlTag_Default_Value;
            NewCustomization.XmlTag_Custom_Value = Valraria.Data.Customization.XmlTag_Custom_Value;
            NewCustomization.XmlTag_Comment = Valraria.Data.Customization.XmlTag_Comment;
            NewCustomization.XmlTag_Modify_By = Valraria.Data.Customization.XmlTag_Modify_By;
            NewCustomization.XmlTag_Last_Modify_Date = Valraria.Data.Customization.XmlTag_Last_Modify_Date;
            NewCustomization.XmlTag_Customization_Strings = Valraria.Data.Customization.XmlTag_Customization_Strings;
            NewCustomization.XmlTag_Type = Valraria.Data.Customization.XmlTag_Type;
            NewCustomization.XmlTag_Version = Valraria.Data.Customization.XmlTag_Version;
            // Instance values follow the tags. Their order does not depend on the tags.
            NewCustomization.LastModifyDate = customization.LastModifyDate;
            NewCustomization.ModifiedBy = customization.ModifiedBy;
            NewCustomization.Description = customization.Description;
            NewCustomization.CustomizationId = customization.CustomizationId;
            NewCustomization.Key = customization.Key;
        }

        catch (MxException e)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return result;
    }

    /// <summary>
    /// Returns a customization string filled with library defaults. CustomizationId and Key are
    /// copied as the library sets them and are not tied to any customization returned by
    /// CreateNewCustomization.
    /// </summary>
    [WebMethod]
    public bool CreateNewCustomizationString(out CustomizationString NewCustomizationString, out ErrorMessage errMsg)
    {
        bool result = true;
        NewCustomizationString = null;
        errMsg = null;
        try
        {
            // All members here are flat values, so no nested object must exist on the target
            // before copying.
            Valraria.Data.CustomizationString customizationString = new Valraria.Data.CustomizationString();
            NewCustomizationString = new CustomizationString();            
            NewCustomizationString.LastModifyDate = customizationString.LastModifyDate;
            NewCustomizationString.ModifiedBy = customizationString.ModifiedBy;
            NewCustomizationString.Comment = customizationString.Comment;
            NewCustomizationString.Value = customizationString.Value;
            NewCustomizationString.DefaultValue = customizationString.DefaultValue;
            NewCustomizationString.ResourceId = customizationString.ResourceId;
            NewCustomizationString.ResourceType = customizationString.ResourceType;
            NewCustomizationString.CustomizationType = customizationString.CustomizationType;
            NewCustomizationString.CustomizationId = customizationString.CustomizationId;
            NewCustomizationString.Key = customizationString.Key;
        }

        catch (MxException e)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return result;
    }

    /// <summary>
    /// Returns a field filled with library defaults. It copies the ten members that end every
    /// field-object block above, from Key through Tag, without any type-specific limits such as
    /// character counts, date parts or value bounds.
    /// </summary>
    [WebMethod]
    public bool CreateNewMxField(out MxField NewMxField, out ErrorMessage errMsg)
    {
        bool result = true;
        NewMxField = null;
        errMsg = null;
        try
        {
            Valraria.Data.MxField mxField = new Valraria.Data.MxField();
            NewMxField = new MxField();
            // Key is copied first here, while the field blocks above copy it after their
            // type-specific members. The order of these assignments is not significant to the
            // result.
            NewMxField.Key = mxField.Key;
            NewMxField.OptionListDefined = mxField.OptionListDefined;
            NewMxField.OptionListExclusive = mxField.OptionListExclusive;
            NewMxField.Mandatory = mxField.Mandatory;
            NewMxField.OptionListId = mxField.OptionListId;
            NewMxField.ResourceId = mxField.ResourceId;
            NewMxField.Modifiable = mxField.Modifiable;
            NewMxField.FieldLabel = mxField.FieldLabel;
            NewMxField.FieldName = mxField.FieldName;
            NewMxField.Tag = mxField.Tag;
        }

        catch (MxException e)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return result;
    }
    #endregion
	#endregion
	#endregion
}
