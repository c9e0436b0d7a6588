/*
 * Each web method hands a SOAP client a blank record of one kind, whose fields hold whatever
 * defaults the Valraria.Data object of the same name sets up when it is constructed. Every method
 * follows the same path: build the Valraria.Data object, build the service-side record, then copy
 * the defaults over one property at a time. Text, date and numeric fields are copied member by
 * member through nested field objects, so their metadata (limits, option lists, labels, flags)
 * reaches the client along with the value. No state is shared between calls and no call order is
 * needed. Success comes back as the bool result, and an MxException becomes false plus a filled
 * ErrorMessage.
 */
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
    /// Returns a default mobile sync setting record: true with the record set, or false with errMsg
    /// set. Both out values reach the SOAP client in the response alongside the bool. The method
    /// takes no input, so every call should yield the same defaults unless the Valraria.Data
    /// constructor depends on outside state.
    /// </summary>
    [WebMethod]
    public bool CreateNewMobileSyncSettingNativeRecord(out MobileSyncSettingNativeRecord NewMobileSyncSettingNativeRecord,
                               out ErrorMessage errMsg)
    {
        // The result starts as success, and only the MxException handler below turns it to false.
        bool result = true;
        // Out parameters must be assigned on every path. Nulling both first means a failure inside
        // the Valraria.Data constructor returns a null record and only errMsg is filled.
        NewMobileSyncSettingNativeRecord = null;
        errMsg = null;
        try
        {
            // The Valraria.Data object is built before the service record so that its defaults
            // exist before any copy runs. If this constructor throws MxException, the record
            // assigned above is still null.
            Valraria.Data.MobileSyncSettingNativeRecord mybMx = new Valraria.Data.MobileSyncSettingNativeRecord();
            // From here on the record is non-null. If a later getter throws MxException, the
            // caller gets false along with a record that has been only partly copied.
            NewMobileSyncSettingNativeRecord = new MobileSyncSettingNativeRecord();
            // This type has only flat properties and no nested field objects, so each line is a
            // direct assignment. Nothing here depends on the service record's constructor creating
            // sub-objects.
            NewMobileSyncSettingNativeRecord.Record_Id = mybMx.Record_Id;
            NewMobileSyncSettingNativeRecord.Personal = mybMx.Personal;
            NewMobileSyncSettingNativeRecord.Enabled = mybMx.Enabled;
            NewMobileSyncSettingNativeRecord.RecurType = mybMx.RecurType;
            NewMobileSyncSettingNativeRecord.RecurDataInt = mybMx.RecurDataInt;
            NewMobileSyncSettingNativeRecord.RecurDataDate = mybMx.RecurDataDate;
            NewMobileSyncSettingNativeRecord.MaxUserId = mybMx.MaxUserId;
            NewMobileSyncSettingNativeRecord.ExtType = mybMx.ExtType;
            NewMobileSyncSettingNativeRecord.ExtDbUserId = mybMx.ExtDbUserId;
            // The password default is copied like any other property, so it travels back to the
            // client in the response.
            NewMobileSyncSettingNativeRecord.ExtDbPassword = mybMx.ExtDbPassword;
            NewMobileSyncSettingNativeRecord.SyncTable = mybMx.SyncTable;
            NewMobileSyncSettingNativeRecord.SyncCriteria = mybMx.SyncCriteria;
            NewMobileSyncSettingNativeRecord.SyncCriteriaExt = mybMx.SyncCriteriaExt;
            NewMobileSyncSettingNativeRecord.MaxExtraInfo = mybMx.MaxExtraInfo;
            NewMobileSyncSettingNativeRecord.ExtExtraInfo = mybMx.ExtExtraInfo;
        }

        catch (MxException e)
        {
            // Only MxException is caught. Its ErrorDetail and ErrorMessage become the ErrorMessage
            // the client sees. Any other exception type leaves the method uncaught.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // True means the out record is fully populated and errMsg is null. False means errMsg is
        // set.
        return result;
    }

    /// <summary>
    /// Returns a default currency record. Most of its fields are nested field objects whose
    /// metadata is copied member by member, not by reference, so the client gets the defaults and
    /// the rules together.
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
            // The defaults, limits and labels copied below all come from this freshly constructed
            // object. It is never saved.
            Valraria.Data.Currency mybMx = new Valraria.Data.Currency();
            NewCurrency = new Currency();
            // The nested assignments rely on the Currency record's constructor having already
            // created ShortName and each other field object. A null one would throw
            // NullReferenceException, which the MxException handler below does not catch.
            NewCurrency.ShortName.MustBeUserOrGroupKey = mybMx.ShortName.MustBeUserOrGroupKey;
            NewCurrency.ShortName.MustBeUserKey = mybMx.ShortName.MustBeUserKey;
            NewCurrency.ShortName.MaximumCharacters = mybMx.ShortName.MaximumCharacters;
            NewCurrency.ShortName.MinimumCharacters = mybMx.ShortName.MinimumCharacters;
            // Value is copied next to the constraints, such as the character limits and the
            // Mandatory and Modifiable flags, so a client can check input against the same rules
            // the data layer declares.
            NewCurrency.ShortName.Value = mybMx.ShortName.Value;
            NewCurrency.ShortName.Key = mybMx.ShortName.Key;
            NewCurrency.ShortName.OptionListDefined = mybMx.ShortName.OptionListDefined;
            NewCurrency.ShortName.OptionListExclusive = mybMx.ShortName.OptionListExclusive;
            NewCurrency.ShortName.Mandatory = mybMx.ShortName.Mandatory;
            NewCurrency.ShortName.OptionListId = mybMx.ShortName.OptionListId;
            NewCurrency.ShortName.ResourceId = mybMx.ShortName.ResourceId;
            NewCurrency.ShortName.Modifiable = mybMx.ShortName.Modifiable;
            NewCurrency.ShortName.FieldLabel = mybMx.ShortName.FieldLabel;
            NewCurrency.ShortName.FieldName = mybMx.ShortName.FieldName;
            NewCurrency.ShortName.Tag = mybMx.ShortName.Tag;
            // Name uses the same fifteen text-field members as ShortName. A new member added to
            // text fields must be added to every such block in this method, or clients will see
            // its default value in the service record.
            NewCurrency.Name.MustBeUserOrGroupKey = mybMx.Name.MustBeUserOrGroupKey;
            NewCurrency.Name.MustBeUserKey = mybMx.Name.MustBeUserKey;
            NewCurrency.Name.MaximumCharacters = mybMx.Name.MaximumCharacters;
            NewCurrency.Name.MinimumCharacters = mybMx.Name.MinimumCharacters;
            NewCurrency.Name.Value = mybMx.Name.Value;
            NewCurrency.Name.Key = mybMx.Name.Key;
            NewCurrency.Name.OptionListDefined = mybMx.Name.OptionListDefined;
            NewCurrency.Name.OptionListExclusive = mybMx.Name.OptionListExclusive;
            NewCurrency.Name.Mandatory = mybMx.Name.Mandatory;
            NewCurrency.Name.OptionListId = mybMx.Name.OptionListId;
            NewCurrency.Name.ResourceId = mybMx.Name.ResourceId;
            NewCurrency.Name.Modifiable = mybMx.Name.Modifiable;
            NewCurrency.Name.FieldLabel = mybMx.Name.FieldLabel;
            NewCurrency.Name.FieldName = mybMx.Name.FieldName;
            NewCurrency.Name.Tag = mybMx.Name.Tag;
            // Prefix follows the same text-field layout. Only the source and target field objects
            // change.
            NewCurrency.Prefix.MustBeUserOrGroupKey = mybMx.Prefix.MustBeUserOrGroupKey;
            NewCurrency.Prefix.MustBeUserKey = mybMx.Prefix.MustBeUserKey;
            NewCurrency.Prefix.MaximumCharacters = mybMx.Prefix.MaximumCharacters;
            NewCurrency.Prefix.MinimumCharacters = mybMx.Prefix.MinimumCharacters;
            NewCurrency.Prefix.Value = mybMx.Prefix.Value;
            NewCurrency.Prefix.Key = mybMx.Prefix.Key;
            NewCurrency.Prefix.OptionListDefined = mybMx.Prefix.OptionListDefined;
            NewCurrency.Prefix.OptionListExclusive = mybMx.Prefix.OptionListExclusive;
            NewCurrency.Prefix.Mandatory = mybMx.Prefix.Mandatory;
            NewCurrency.Prefix.OptionListId = mybMx.Prefix.OptionListId;
            NewCurrency.Prefix.ResourceId = mybMx.Prefix.ResourceId;
            NewCurrency.Prefix.Modifiable = mybMx.Prefix.Modifiable;
            NewCurrency.Prefix.FieldLabel = mybMx.Prefix.FieldLabel;
            NewCurrency.Prefix.FieldName = mybMx.Prefix.FieldName;
            NewCurrency.Prefix.Tag = mybMx.Prefix.Tag;
            // Date fields carry NullPossible, TimeValue and DateValue in place of character
            // limits. Value and its separate date and time parts are copied as given, with nothing
            // recomputed.
            NewCurrency.CreationDate.NullPossible = mybMx.CreationDate.NullPossible;
            NewCurrency.CreationDate.TimeValue = mybMx.CreationDate.TimeValue;
            NewCurrency.CreationDate.DateValue = mybMx.CreationDate.DateValue;
            NewCurrency.CreationDate.Value = mybMx.CreationDate.Value;
            // The pattern is read from a static member of MxDateTime, not from this instance.
            // Every date field in every record therefore gets the same pattern string.
            NewCurrency.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCurrency.CreationDate.Key = mybMx.CreationDate.Key;
            NewCurrency.CreationDate.OptionListDefined = mybMx.CreationDate.OptionListDefined;
            NewCurrency.CreationDate.OptionListExclusive = mybMx.CreationDate.OptionListExclusive;
            NewCurrency.CreationDate.Mandatory = mybMx.CreationDate.Mandatory;
            NewCurrency.CreationDate.OptionListId = mybMx.CreationDate.OptionListId;
            NewCurrency.CreationDate.ResourceId = mybMx.CreationDate.ResourceId;
            NewCurrency.CreationDate.Modifiable = mybMx.CreationDate.Modifiable;
            NewCurrency.CreationDate.FieldLabel = mybMx.CreationDate.FieldLabel;
            NewCurrency.CreationDate.FieldName = mybMx.CreationDate.FieldName;
            NewCurrency.CreationDate.Tag = mybMx.CreationDate.Tag;
            // LastModifyDate uses the same date-field layout and the same static pattern as
            // CreationDate.
            NewCurrency.LastModifyDate.NullPossible = mybMx.LastModifyDate.NullPossible;
            NewCurrency.LastModifyDate.TimeValue = mybMx.LastModifyDate.TimeValue;
            NewCurrency.LastModifyDate.DateValue = mybMx.LastModifyDate.DateValue;
            NewCurrency.LastModifyDate.Value = mybMx.LastModifyDate.Value;
            NewCurrency.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCurrency.LastModifyDate.Key = mybMx.LastModifyDate.Key;
            NewCurrency.LastModifyDate.OptionListDefined = mybMx.LastModifyDate.OptionListDefined;
            NewCurrency.LastModifyDate.OptionListExclusive = mybMx.LastModifyDate.OptionListExclusive;
            NewCurrency.LastModifyDate.Mandatory = mybMx.LastModifyDate.Mandatory;
            NewCurrency.LastModifyDate.OptionListId = mybMx.LastModifyDate.OptionListId;
            NewCurrency.LastModifyDate.ResourceId = mybMx.LastModifyDate.ResourceId;
            NewCurrency.LastModifyDate.Modifiable = mybMx.LastModifyDate.Modifiable;
            NewCurrency.LastModifyDate.FieldLabel = mybMx.LastModifyDate.FieldLabel;
            NewCurrency.LastModifyDate.FieldName = mybMx.LastModifyDate.FieldName;
            NewCurrency.LastModifyDate.Tag = mybMx.LastModifyDate.Tag;
            // Creator and ModifiedBy are text fields. They carry the user-key flags MustBeUserKey
            // and MustBeUserOrGroupKey, which are copied unchanged with the other metadata.
            NewCurrency.Creator.MustBeUserOrGroupKey = mybMx.Creator.MustBeUserOrGroupKey;
            NewCurrency.Creator.MustBeUserKey = mybMx.Creator.MustBeUserKey;
            NewCurrency.Creator.MaximumCharacters = mybMx.Creator.MaximumCharacters;
            NewCurrency.Creator.MinimumCharacters = mybMx.Creator.MinimumCharacters;
            NewCurrency.Creator.Value = mybMx.Creator.Value;
            NewCurrency.Creator.Key = mybMx.Creator.Key;
            NewCurrency.Creator.OptionListDefined = mybMx.Creator.OptionListDefined;
            NewCurrency.Creator.OptionListExclusive = mybMx.Creator.OptionListExclusive;
            NewCurrency.Creator.Mandatory = mybMx.Creator.Mandatory;
            NewCurrency.Creator.OptionListId = mybMx.Creator.OptionListId;
            NewCurrency.Creator.ResourceId = mybMx.Creator.ResourceId;
            NewCurrency.Creator.Modifiable = mybMx.Creator.Modifiable;
            NewCurrency.Creator.FieldLabel = mybMx.Creator.FieldLabel;
            NewCurrency.Creator.FieldName = mybMx.Creator.FieldName;
            NewCurrency.Creator.Tag = mybMx.Creator.Tag;
            NewCurrency.ModifiedBy.MustBeUserOrGroupKey = mybMx.ModifiedBy.MustBeUserOrGroupKey;
            NewCurrency.ModifiedBy.MustBeUserKey = mybMx.ModifiedBy.MustBeUserKey;
            NewCurrency.ModifiedBy.MaximumCharacters = mybMx.ModifiedBy.MaximumCharacters;
            NewCurrency.ModifiedBy.MinimumCharacters = mybMx.ModifiedBy.MinimumCharacters;
            NewCurrency.ModifiedBy.Value = mybMx.ModifiedBy.Value;
            NewCurrency.ModifiedBy.Key = mybMx.ModifiedBy.Key;
            NewCurrency.ModifiedBy.OptionListDefined = mybMx.ModifiedBy.OptionListDefined;
            NewCurrency.ModifiedBy.OptionListExclusive = mybMx.ModifiedBy.OptionListExclusive;
            NewCurrency.ModifiedBy.Mandatory = mybMx.ModifiedBy.Mandatory;
            NewCurrency.ModifiedBy.OptionListId = mybMx.ModifiedBy.OptionListId;
            NewCurrency.ModifiedBy.ResourceId = mybMx.ModifiedBy.ResourceId;
            NewCurrency.ModifiedBy.Modifiable = mybMx.ModifiedBy.Modifiable;
            NewCurrency.ModifiedBy.FieldLabel = mybMx.ModifiedBy.FieldLabel;
            NewCurrency.ModifiedBy.FieldName = mybMx.ModifiedBy.FieldName;
            NewCurrency.ModifiedBy.Tag = mybMx.ModifiedBy.Tag;
            // CurrentRate is a numeric field. It has DecimalPlaces and a minimum and maximum value
            // in place of character limits, and the rest of the shared field metadata follows.
            NewCurrency.CurrentRate.DecimalPlaces = mybMx.CurrentRate.DecimalPlaces;
            NewCurrency.CurrentRate.MaximumValue = mybMx.CurrentRate.MaximumValue;
            NewCurrency.CurrentRate.MinimumValue = mybMx.CurrentRate.MinimumValue;
            NewCurrency.CurrentRate.Value = mybMx.CurrentRate.Value;
            NewCurrency.CurrentRate.Key = mybMx.CurrentRate.Key;
            NewCurrency.CurrentRate.OptionListDefined = mybMx.CurrentRate.OptionListDefined;
            NewCurrency.CurrentRate.OptionListExclusive = mybMx.CurrentRate.OptionListExclusive;
            NewCurrency.CurrentRate.Mandatory = mybMx.CurrentRate.Mandatory;
            NewCurrency.CurrentRate.OptionListId = mybMx.CurrentRate.OptionListId;
            NewCurrency.CurrentRate.ResourceId = mybMx.CurrentRate.ResourceId;
            NewCurrency.CurrentRate.Modifiable = mybMx.CurrentRate.Modifiable;
            NewCurrency.CurrentRate.FieldLabel = mybMx.CurrentRate.FieldLabel;
            NewCurrency.CurrentRate.FieldName = mybMx.CurrentRate.FieldName;
            NewCurrency.CurrentRate.Tag = mybMx.CurrentRate.Tag;
            // The effective date of the rate is another date field and again takes the static
            // pattern.
            NewCurrency.CurrentRateEffectiveDate.NullPossible = mybMx.CurrentRateEffectiveDate.NullPossible;
            NewCurrency.CurrentRateEffectiveDate.TimeValue = mybMx.CurrentRateEffectiveDate.TimeValue;
            NewCurrency.CurrentRateEffectiveDate.DateValue = mybMx.CurrentRateEffectiveDate.DateValue;
            NewCurrency.CurrentRateEffectiveDate.Value = mybMx.CurrentRateEffectiveDate.Value;
            NewCurrency.CurrentRateEffectiveDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCurrency.CurrentRateEffectiveDate.Key = mybMx.CurrentRateEffectiveDate.Key;
            NewCurrency.CurrentRateEffectiveDate.OptionListDefined = mybMx.CurrentRateEffectiveDate.OptionListDefined;
            NewCurrency.CurrentRateEffectiveDate.OptionListExclusive = mybMx.CurrentRateEffectiveDate.OptionListExclusive;
            NewCurrency.CurrentRateEffectiveDate.Mandatory = mybMx.CurrentRateEffectiveDate.Mandatory;
            NewCurrency.CurrentRateEffectiveDate.OptionListId = mybMx.CurrentRateEffectiveDate.OptionListId;
            NewCurrency.CurrentRateEffectiveDate.ResourceId = mybMx.CurrentRateEffectiveDate.ResourceId;
            NewCurrency.CurrentRateEffectiveDate.Modifiable = mybMx.CurrentRateEffectiveDate.Modifiable;
            NewCurrency.CurrentRateEffectiveDate.FieldLabel = mybMx.CurrentRateEffectiveDate.FieldLabel;
            NewCurrency.CurrentRateEffectiveDate.FieldName = mybMx.CurrentRateEffectiveDate.FieldName;
            NewCurrency.CurrentRateEffectiveDate.Tag = mybMx.CurrentRateEffectiveDate.Tag;
            // Requestor is the last nested text field. After it come the two top-level properties.
            NewCurrency.Requestor.MustBeUserOrGroupKey = mybMx.Requestor.MustBeUserOrGroupKey;
            NewCurrency.Requestor.MustBeUserKey = mybMx.Requestor.MustBeUserKey;
            NewCurrency.Requestor.MaximumCharacters = mybMx.Requestor.MaximumCharacters;
            NewCurrency.Requestor.MinimumCharacters = mybMx.Requestor.MinimumCharacters;
            NewCurrency.Requestor.Value = mybMx.Requestor.Value;
            NewCurrency.Requestor.Key = mybMx.Requestor.Key;
            NewCurrency.Requestor.OptionListDefined = mybMx.Requestor.OptionListDefined;
            NewCurrency.Requestor.OptionListExclusive = mybMx.Requestor.OptionListExclusive;
            NewCurrency.Requestor.Mandatory = mybMx.Requestor.Mandatory;
            NewCurrency.Requestor.OptionListId = mybMx.Requestor.OptionListId;
            NewCurrency.Requestor.ResourceId = mybMx.Requestor.ResourceId;
            NewCurrency.Requestor.Modifiable = mybMx.Requestor.Modifiable;
            NewCurrency.Requestor.FieldLabel = mybMx.Requestor.FieldLabel;
            NewCurrency.Requestor.FieldName = mybMx.Requestor.FieldName;
            NewCurrency.Requestor.Tag = mybMx.Requestor.Tag;
            // IsCorporateCurrency and Key belong to the currency itself, not to a field object, so
            // they are plain assignments.
            NewCurrency.IsCorporateCurrency = mybMx.IsCorporateCurrency;
            NewCurrency.Key = mybMx.Key;
        }

        catch (MxException e)
        {
            // This is the same error mapping as in the other methods. The partly copied
            // NewCurrency is not reset, so callers should look at the bool before reading the
            // record.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return result;
    }

	/// <summary>
	/// Returns a default sales team. Its single nested field is Name, and the rest are top-level
	/// values.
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
			Valraria.Data.SalesTeam mybMx = new Valraria.Data.SalesTeam();
			NewSalesTeam = new SalesTeam();
            // The Name field object must already exist on the new SalesTeam record. A null one
            // would throw an exception that this catch does not handle.
            NewSalesTeam.Name.MustBeUserOrGroupKey = mybMx.Name.MustBeUserOrGroupKey;
            NewSalesTeam.Name.MustBeUserKey = mybMx.Name.MustBeUserKey;
            NewSalesTeam.Name.MaximumCharacters = mybMx.Name.MaximumCharacters;
            NewSalesTeam.Name.MinimumCharacters = mybMx.Name.MinimumCharacters;
            NewSalesTeam.Name.Value = mybMx.Name.Value;
            NewSalesTeam.Name.Key = mybMx.Name.Key;
            NewSalesTeam.Name.OptionListDefined = mybMx.Name.OptionListDefined;
            NewSalesTeam.Name.OptionListExclusive = mybMx.Name.OptionListExclusive;
            NewSalesTeam.Name.Mandatory = mybMx.Name.Mandatory;
            NewSalesTeam.Name.OptionListId = mybMx.Name.OptionListId;
            NewSalesTeam.Name.ResourceId = mybMx.Name.ResourceId;
            NewSalesTeam.Name.Modifiable = mybMx.Name.Modifiable;
            NewSalesTeam.Name.FieldLabel = mybMx.Name.FieldLabel;
            NewSalesTeam.Name.FieldName = mybMx.Name.FieldName;
            NewSalesTeam.Name.Tag = mybMx.Name.Tag;
			// Type and TeamId are copied as plain values. Key is copied last, like in the other
			// methods.
			NewSalesTeam.Type = mybMx.Type;
			NewSalesTeam.TeamId = mybMx.TeamId;
			NewSalesTeam.Key = mybMx.Key;
		}

		catch (MxException e)
		{
			// On MxException the client gets false, and errMsg holds the detail and message from
			// the exception.
			result = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return result;
	}

	#region WebService Methods

	/// <summary>
	/// Returns a default team member. Every property is flat and comes straight from the
	/// Valraria.Data TeamMember defaults.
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
			Valraria.Data.TeamMember mybMx = new Valraria.Data.TeamMember();
			NewTeamMember = new TeamMember();
            // User and Team are assigned directly rather than field by field. What the client
            // receives for them depends on how their types are exposed by the service.
            NewTeamMember.MemberRight = mybMx.MemberRight;
            NewTeamMember.MemberRole = mybMx.MemberRole;
            NewTeamMember.UserName = mybMx.UserName;
            NewTeamMember.User = mybMx.User;
            NewTeamMember.Team = mybMx.Team;
			NewTeamMember.Key = mybMx.Key;
		}

		catch (MxException e)
		{
			// The failure path is the same as in the other methods: result becomes false and both
			// error parts come from the exception.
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
	/// Returns a default marketing team. The copy has the same shape as CreateNewSalesTeam: a
	/// nested Name field followed by Type, TeamId and Key.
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
			Valraria.Data.MarketingTeam mybMx = new Valraria.Data.MarketingTeam();
			NewMarketingTeam = new MarketingTeam();
            // Name needs the same precondition as elsewhere: the MarketingTeam record's
            // constructor must create the field object first.
            NewMarketingTeam.Name.MustBeUserOrGroupKey = mybMx.Name.MustBeUserOrGroupKey;
            NewMarketingTeam.Name.MustBeUserKey = mybMx.Name.MustBeUserKey;
            NewMarketingTeam.Name.MaximumCharacters = mybMx.Name.MaximumCharacters;
            NewMarketingTeam.Name.MinimumCharacters = mybMx.Name.MinimumCharacters;
            NewMarketingTeam.Name.Value = mybMx.Name.Value;
            NewMarketingTeam.Name.Key = mybMx.Name.Key;
            NewMarketingTeam.Name.OptionListDefined = mybMx.Name.OptionListDefined;
            NewMarketingTeam.Name.OptionListExclusive = mybMx.Name.OptionListExclusive;
            NewMarketingTeam.Name.Mandatory = mybMx.Name.Mandatory;
            NewMarketingTeam.Name.OptionListId = mybMx.Name.OptionListId;
            NewMarketingTeam.Name.ResourceId = mybMx.Name.ResourceId;
            NewMarketingTeam.Name.Modifiable = mybMx.Name.Modifiable;
            NewMarketingTeam.Name.FieldLabel = mybMx.Name.FieldLabel;
            NewMarketingTeam.Name.FieldName = mybMx.Name.FieldName;
            NewMarketingTeam.Name.Tag = mybMx.Name.Tag;
			// These three are top-level values, and no field metadata is copied for them.
			NewMarketingTeam.Type = mybMx.Type;
			NewMarketingTeam.TeamId = mybMx.TeamId;
			NewMarketingTeam.Key = mybMx.Key;
		}

		catch (MxException e)
		{
			// As elsewhere, only MxException is turned into an ErrorMessage.
			result = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return result;
	}

    /// <summary>
    /// Returns a default customization record. It also carries the XML tag names the data layer
    /// uses for customization documents.
    /// </summary>
    [WebMethod]
    public bool CreateNewCustomization(out Customization NewCustomization, out ErrorMessage errMsg)
    {
        bool result = true;
        NewCustomization = null;
        errMsg = null;
        try
        {
            Valraria.Data.Customization mybMx = new Valraria.Data.Customization();
            NewCustomization = new Customization();

            // Every XmlTag value is read from a static member of Valraria.Data.Customization, not
            // from the new instance. They are the same for every call, and they are copied so the
            // client receives them as part of the record.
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
            // Only these last five values come from the constructed instance's defaults.
            NewCustomization.LastModifyDate = mybMx.LastModifyDate;
            NewCustomization.ModifiedBy = mybMx.ModifiedBy;
            NewCustomization.Description = mybMx.Description;
            NewCustomization.CustomizationId = mybMx.CustomizationId;
            NewCustomization.Key = mybMx.Key;
        }

        catch (MxException e)
        {
            // If the constructor throws MxException, NewCustomization stays null and only errMsg
            // is returned.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return result;
    }

    /// <summary>
    /// Returns a default customization string. All ten properties are flat copies from the
    /// Valraria.Data instance.
    /// </summary>
    [WebMethod]
    public bool CreateNewCustomizationString(out CustomizationString NewCustomizationString, out ErrorMessage errMsg)
    {
        bool result = true;
        NewCustomizationString = null;
        errMsg = null;
        try
        {
            Valraria.Data.CustomizationString mybMx = new Valraria.Data.CustomizationString();
            NewCustomizationString = new CustomizationString();            
            // There are no nested field objects here, so the record's constructor needs no
            // pre-built sub-objects.
            NewCustomizationString.LastModifyDate = mybMx.LastModifyDate;
            NewCustomizationString.ModifiedBy = mybMx.ModifiedBy;
            NewCustomizationString.Comment = mybMx.Comment;
            NewCustomizationString.Value = mybMx.Value;
            NewCustomizationString.DefaultValue = mybMx.DefaultValue;
            NewCustomizationString.ResourceId = mybMx.ResourceId;
            NewCustomizationString.ResourceType = mybMx.ResourceType;
            NewCustomizationString.CustomizationType = mybMx.CustomizationType;
            NewCustomizationString.CustomizationId = mybMx.CustomizationId;
            NewCustomizationString.Key = mybMx.Key;
        }

        catch (MxException e)
        {
            // On MxException the out string may be null or partly copied. The bool result tells
            // which path ran.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return result;
    }

    /// <summary>
    /// Returns a default standalone field object. Its properties are the metadata members shared by
    /// every nested field copied in the methods above.
    /// </summary>
    [WebMethod]
    public bool CreateNewMxField(out MxField NewMxField, out ErrorMessage errMsg)
    {
        bool result = true;
        NewMxField = null;
        errMsg = null;
        try
        {
            Valraria.Data.MxField mybMx = new Valraria.Data.MxField();
            NewMxField = new MxField();
            // No Value and no type-specific limits are copied here, only the shared metadata from
            // Key through Tag.
            NewMxField.Key = mybMx.Key;
            NewMxField.OptionListDefined = mybMx.OptionListDefined;
            NewMxField.OptionListExclusive = mybMx.OptionListExclusive;
            NewMxField.Mandatory = mybMx.Mandatory;
            NewMxField.OptionListId = mybMx.OptionListId;
            NewMxField.ResourceId = mybMx.ResourceId;
            NewMxField.Modifiable = mybMx.Modifiable;
            NewMxField.FieldLabel = mybMx.FieldLabel;
            NewMxField.FieldName = mybMx.FieldName;
            NewMxField.Tag = mybMx.Tag;
        }

        catch (MxException e)
        {
            // This is the same MxException mapping as in every other method.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // True here means every listed property was copied from the Valraria.Data defaults.
        return result;
    }
    #endregion
	#endregion
	#endregion
}
