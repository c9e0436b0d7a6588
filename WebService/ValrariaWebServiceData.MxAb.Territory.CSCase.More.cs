/*
 * Exposes Valraria.Data operations as ASP.NET web methods that share one shape: each returns true
 * on success, hands back any result through a ref ReturnValue, and reports failure through the out
 * errMsg. Most methods call this.GetAddressBookMaster, ask it for an access object bound to the
 * caller's login string, turn PopulateFieldLabels off and make a single call on that object. The
 * currency conversion builds an MxAbAccess directly with no login string, and the search-string
 * method calls a static builder instead. Only a Valraria.Data.MxException becomes a false return,
 * with its ErrorMessage and ErrorDetail copied into a new ErrorMessage; any other exception leaves
 * the method uncaught. The currency list method is the one place that reshapes data, copying each
 * Valraria.Data currency into the service's own Currency type property by property.
 */
using Valraria.Data;
using System;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Passes sCurrencyKey, dAmount and sEffectiveDateTime to
	/// MxAbAccess.CalculateCorporateCurrencyEquivalent and returns its double. Unlike the other
	/// methods it takes no login string and creates its access object with new rather than through
	/// the AddressBookMaster.
	/// </summary>
	[WebMethod]
	public Boolean MxAbAccessCalculateCorporateCurrencyEquivalent(
		string sCurrencyKey
		,double dAmount
		,string sEffectiveDateTime
		,ref double ReturnValue
		,out ErrorMessage errMsg
		)
	{
		// bRetCode starts true and only the MxException handler sets it false, so a call that
		// returns normally reports success.
		Boolean bRetCode = true;
		// errMsg is an out parameter and must be assigned on every path; it stays null whenever
		// the method returns true.
		errMsg = null;
		try
		{
			Valraria.Data.MxAbAccess loAb = null;
			// The access object is local to this call; nothing here keeps it beyond the request.
			loAb = new Valraria.Data.MxAbAccess();
			// PopulateFieldLabels is set to false after creation and before the call, in each
			// method here that creates an access object.
			loAb.PopulateFieldLabels = false;

			// ReturnValue is ref, so it is written only if the calculation returns; if it throws
			// an MxException, the caller gets back the value it sent in.
			ReturnValue = loAb.CalculateCorporateCurrencyEquivalent(
				sCurrencyKey
				,dAmount
				,sEffectiveDateTime
				);
		}
		catch (Valraria.Data.MxException mxE)
		{
			// The failure is reported in the response itself: the web call completes normally,
			// returning false with errMsg carrying the exception's ErrorMessage and ErrorDetail.
			bRetCode = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
			// Note: If exception is not of type Valraria.Data.MxException, let ASP.NET handle exception details.
		}
		return bRetCode;
	}

	/// <summary>
	/// Returns the string from TerritoryAccess.ReadCorporateCurrencyKey, using an access object
	/// created for sLoginString.
	/// </summary>
	[WebMethod]
	public Boolean TerritoryAccessReadCorporateCurrencyKey(
		string sLoginString
		,ref string ReturnValue
		,out ErrorMessage errMsg
		)
	{
		Boolean bRetCode = true;
		errMsg = null;
		try
		{
			// Login-bound methods take the same two steps: fetch the AddressBookMaster, then ask
			// it for an access object tied to sLoginString. An MxException from either step lands
			// in the same handler as one from the main call.
			Valraria.Data.AddressBookMaster oAddressBookMaster = this.GetAddressBookMaster();
			Valraria.Data.TerritoryAccess territoryAccess = null;
			territoryAccess = oAddressBookMaster.CreateTerritoryAccess(sLoginString);
			territoryAccess.PopulateFieldLabels = false;

			// Same ref rule as above: on an MxException ReturnValue keeps its incoming value.
			ReturnValue = territoryAccess.ReadCorporateCurrencyKey();
		}
		catch (Valraria.Data.MxException mxE)
		{
			bRetCode = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
			// Note: If exception is not of type Valraria.Data.MxException, let ASP.NET handle exception details.
		}
		return bRetCode;
	}

	/// <summary>
	/// Deletes through CSCaseAccess using sKey. There is no ReturnValue; the caller learns of a
	/// failure only through a false result and errMsg.
	/// </summary>
	[WebMethod]
	public Boolean CSCaseAccessDelete(
		string sLoginString
		,string sKey
		,out ErrorMessage errMsg
		)
	{
		Boolean bRetCode = true;
		errMsg = null;
		try
		{
			Valraria.Data.AddressBookMaster oAddressBookMaster = this.GetAddressBookMaster();
			Valraria.Data.CSCaseAccess csCaseAccess = null;
			csCaseAccess = oAddressBookMaster.CreateCSCaseAccess(sLoginString);
			csCaseAccess.PopulateFieldLabels = false;

			// A true result means only that Delete returned without throwing an MxException.
			csCaseAccess.Delete(sKey);
		}
		catch (Valraria.Data.MxException mxE)
		{
			bRetCode = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
			// Note: If exception is not of type Valraria.Data.MxException, let ASP.NET handle exception details.
		}
		return bRetCode;
	}

	/// <summary>
	/// Builds a search string by calling the static MxSearchString.MakeNWNOTE; no login string or
	/// access object is involved, so nothing here sets PopulateFieldLabels.
	/// </summary>
	[WebMethod]
	public Boolean MxSearchStringMakeNWNOTE(
		string sNoteText
		,string sStartDate
		,string sEndDate
		,string sTypes
		,string sCreator
		,string sOwner
		,ref string ReturnValue
		,out ErrorMessage errMsg
		)
	{
		Boolean bRetCode = true;
		errMsg = null;
		try
		{
			// The six strings are passed in the order they arrive, so a change to MakeNWNOTE's
			// parameter order must be mirrored here.
			ReturnValue = Valraria.Data.MxSearchString.MakeNWNOTE(
				 sNoteText
				,sStartDate
				,sEndDate
				,sTypes
				,sCreator
				,sOwner
				);
		}
		catch (Valraria.Data.MxException mxE)
		{
			bRetCode = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
			// Note: If exception is not of type Valraria.Data.MxException, let ASP.NET handle exception details.
		}
		return bRetCode;
	}

	/// <summary>
	/// Returns every currency definition as an array of Currency, copied field by field from the
	/// Valraria.Data list.
	/// </summary>
	[WebMethod]
	public Boolean CurrencyAccessReadDefList(
		string sLoginString
		,ref Currency[] ReturnValue
		,out ErrorMessage errMsg
		)
	{
		Boolean bRetCode = true;
		errMsg = null;
		try
		{
			Valraria.Data.AddressBookMaster oAddressBookMaster = this.GetAddressBookMaster();
			Valraria.Data.CurrencyAccess loCur = null;
			// loCur is bound to the caller's login string like the other access objects.
			loCur = oAddressBookMaster.CreateCurrencyAccess(sLoginString);
			loCur.PopulateFieldLabels = false;

			Valraria.Data.CurrencyList loList;
			loList = loCur.ReadDefList();
			// The result array is sized from loList.Count and filled index for index, so its order
			// matches the list's. An empty list gives a zero-length array and a true result, not
			// null.
			ReturnValue = new Currency[loList.Count];
			for (int i = 0; i < loList.Count; ++i)
			{
				// Each slot gets its own Currency first, because the lines below write into the
				// members of ReturnValue[i] rather than replacing them.
				ReturnValue[i] = new Currency();
				// Fields are copied one property at a time. A property added to the Valraria.Data
				// types reaches the caller only if a line for it is added here.
				ReturnValue[i].ShortName.MustBeUserOrGroupKey = loList[i].ShortName.MustBeUserOrGroupKey;
				ReturnValue[i].ShortName.MustBeUserKey = loList[i].ShortName.MustBeUserKey;
				ReturnValue[i].ShortName.MaximumCharacters = loList[i].ShortName.MaximumCharacters;
				ReturnValue[i].ShortName.MinimumCharacters = loList[i].ShortName.MinimumCharacters;
				ReturnValue[i].ShortName.Value = loList[i].ShortName.Value;
				ReturnValue[i].ShortName.Key = loList[i].ShortName.Key;
				ReturnValue[i].ShortName.OptionListDefined = loList[i].ShortName.OptionListDefined;
				ReturnValue[i].ShortName.OptionListExclusive = loList[i].ShortName.OptionListExclusive;
				ReturnValue[i].ShortName.Mandatory = loList[i].ShortName.Mandatory;
				ReturnValue[i].ShortName.OptionListId = loList[i].ShortName.OptionListId;
				ReturnValue[i].ShortName.ResourceId = loList[i].ShortName.ResourceId;
				ReturnValue[i].ShortName.Modifiable = loList[i].ShortName.Modifiable;
				ReturnValue[i].ShortName.FieldLabel = loList[i].ShortName.FieldLabel;
				ReturnValue[i].ShortName.FieldName = loList[i].ShortName.FieldName;
				ReturnValue[i].ShortName.Tag = loList[i].ShortName.Tag;
				// Name, Prefix, Creator, ModifiedBy and Requestor are copied with the same fifteen
				// properties as ShortName, in the same order.
				ReturnValue[i].Name.MustBeUserOrGroupKey = loList[i].Name.MustBeUserOrGroupKey;
				ReturnValue[i].Name.MustBeUserKey = loList[i].Name.MustBeUserKey;
				ReturnValue[i].Name.MaximumCharacters = loList[i].Name.MaximumCharacters;
				ReturnValue[i].Name.MinimumCharacters = loList[i].Name.MinimumCharacters;
				ReturnValue[i].Name.Value = loList[i].Name.Value;
				ReturnValue[i].Name.Key = loList[i].Name.Key;
				ReturnValue[i].Name.OptionListDefined = loList[i].Name.OptionListDefined;
				ReturnValue[i].Name.OptionListExclusive = loList[i].Name.OptionListExclusive;
				ReturnValue[i].Name.Mandatory = loList[i].Name.Mandatory;
				ReturnValue[i].Name.OptionListId = loList[i].Name.OptionListId;
				ReturnValue[i].Name.ResourceId = loList[i].Name.ResourceId;
				ReturnValue[i].Name.Modifiable = loList[i].Name.Modifiable;
				ReturnValue[i].Name.FieldLabel = loList[i].Name.FieldLabel;
				ReturnValue[i].Name.FieldName = loList[i].Name.FieldName;
				ReturnValue[i].Name.Tag = loList[i].Name.Tag;
				ReturnValue[i].Prefix.MustBeUserOrGroupKey = loList[i].Prefix.MustBeUserOrGroupKey;
				ReturnValue[i].Prefix.MustBeUserKey = loList[i].Prefix.MustBeUserKey;
				ReturnValue[i].Prefix.MaximumCharacters = loList[i].Prefix.MaximumCharacters;
				ReturnValue[i].Prefix.MinimumCharacters = loList[i].Prefix.MinimumCharacters;
				ReturnValue[i].Prefix.Value = loList[i].Prefix.Value;
				ReturnValue[i].Prefix.Key = loList[i].Prefix.Key;
				ReturnValue[i].Prefix.OptionListDefined = loList[i].Prefix.OptionListDefined;
				ReturnValue[i].Prefix.OptionListExclusive = loList[i].Prefix.OptionListExclusive;
				ReturnValue[i].Prefix.Mandatory = loList[i].Prefix.Mandatory;
				ReturnValue[i].Prefix.OptionListId = loList[i].Prefix.OptionListId;
				ReturnValue[i].Prefix.ResourceId = loList[i].Prefix.ResourceId;
				ReturnValue[i].Prefix.Modifiable = loList[i].Prefix.Modifiable;
				ReturnValue[i].Prefix.FieldLabel = loList[i].Prefix.FieldLabel;
				ReturnValue[i].Prefix.FieldName = loList[i].Prefix.FieldName;
				ReturnValue[i].Prefix.Tag = loList[i].Prefix.Tag;
				// Date fields carry NullPossible, TimeValue and DateValue alongside Value in place
				// of character limits; CreationDate, LastModifyDate and CurrentRateEffectiveDate
				// are copied alike.
				ReturnValue[i].CreationDate.NullPossible = loList[i].CreationDate.NullPossible;
				ReturnValue[i].CreationDate.TimeValue = loList[i].CreationDate.TimeValue;
				ReturnValue[i].CreationDate.DateValue = loList[i].CreationDate.DateValue;
				ReturnValue[i].CreationDate.Value = loList[i].CreationDate.Value;
				// MxDateTimePattern is read from the static
				// Valraria.Data.MxDateTime.MxDateTimePattern, not from the list item, so every
				// date field of every returned Currency carries that one pattern.
				ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i].CreationDate.Key = loList[i].CreationDate.Key;
				ReturnValue[i].CreationDate.OptionListDefined = loList[i].CreationDate.OptionListDefined;
				ReturnValue[i].CreationDate.OptionListExclusive = loList[i].CreationDate.OptionListExclusive;
				ReturnValue[i].CreationDate.Mandatory = loList[i].CreationDate.Mandatory;
				ReturnValue[i].CreationDate.OptionListId = loList[i].CreationDate.OptionListId;
				ReturnValue[i].CreationDate.ResourceId = loList[i].CreationDate.ResourceId;
				ReturnValue[i].CreationDate.Modifiable = loList[i].CreationDate.Modifiable;
				ReturnValue[i].CreationDate.FieldLabel = loList[i].CreationDate.FieldLabel;
				ReturnValue[i].CreationDate.FieldName = loList[i].CreationDate.FieldName;
				ReturnValue[i].CreationDate.Tag = loList[i].CreationDate.Tag;
				ReturnValue[i].LastModifyDate.NullPossible = loList[i].LastModifyDate.NullPossible;
				ReturnValue[i].LastModifyDate.TimeValue = loList[i].LastModifyDate.TimeValue;
				ReturnValue[i].LastModifyDate.DateValue = loList[i].LastModifyDate.DateValue;
				ReturnValue[i].LastModifyDate.Value = loList[i].LastModifyDate.Value;
				ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i].LastModifyDate.Key = loList[i].LastModifyDate.Key;
				ReturnValue[i].LastModifyDate.OptionListDefined = loList[i].LastModifyDate.OptionListDefined;
				ReturnValue[i].LastModifyDate.OptionListExclusive = loList[i].LastModifyDate.OptionListExclusive;
				ReturnValue[i].LastModifyDate.Mandatory = loList[i].LastModifyDate.Mandatory;
				ReturnValue[i].LastModifyDate.OptionListId = loList[i].LastModifyDate.OptionListId;
				ReturnValue[i].LastModifyDate.ResourceId = loList[i].LastModifyDate.ResourceId;
				ReturnValue[i].LastModifyDate.Modifiable = loList[i].LastModifyDate.Modifiable;
				ReturnValue[i].LastModifyDate.FieldLabel = loList[i].LastModifyDate.FieldLabel;
				ReturnValue[i].LastModifyDate.FieldName = loList[i].LastModifyDate.FieldName;
				ReturnValue[i].LastModifyDate.Tag = loList[i].LastModifyDate.Tag;
				ReturnValue[i].Creator.MustBeUserOrGroupKey = loList[i].Creator.MustBeUserOrGroupKey;
				ReturnValue[i].Creator.MustBeUserKey = loList[i].Creator.MustBeUserKey;
				ReturnValue[i].Creator.MaximumCharacters = loList[i].Creator.MaximumCharacters;
				ReturnValue[i].Creator.MinimumCharacters = loList[i].Creator.MinimumCharacters;
				ReturnValue[i].Creator.Value = loList[i].Creator.Value;
				ReturnValue[i].Creator.Key = loList[i].Creator.Key;
				ReturnValue[i].Creator.OptionListDefined = loList[i].Creator.OptionListDefined;
				ReturnValue[i].Creator.OptionListExclusive = loList[i].Creator.OptionListExclusive;
				ReturnValue[i].Creator.Mandatory = loList[i].Creator.Mandatory;
				ReturnValue[i].Creator.OptionListId = loList[i].Creator.OptionListId;
				ReturnValue[i].Creator.ResourceId = loList[i].Creator.ResourceId;
				ReturnValue[i].Creator.Modifiable = loList[i].Creator.Modifiable;
				ReturnValue[i].Creator.FieldLabel = loList[i].Creator.FieldLabel;
				ReturnValue[i].Creator.FieldName = loList[i].Creator.FieldName;
				ReturnValue[i].Creator.Tag = loList[i].Creator.Tag;
				ReturnValue[i].ModifiedBy.MustBeUserOrGroupKey = loList[i].ModifiedBy.MustBeUserOrGroupKey;
				ReturnValue[i].ModifiedBy.MustBeUserKey = loList[i].ModifiedBy.MustBeUserKey;
				ReturnValue[i].ModifiedBy.MaximumCharacters = loList[i].ModifiedBy.MaximumCharacters;
				ReturnValue[i].ModifiedBy.MinimumCharacters = loList[i].ModifiedBy.MinimumCharacters;
				ReturnValue[i].ModifiedBy.Value = loList[i].ModifiedBy.Value;
				ReturnValue[i].ModifiedBy.Key = loList[i].ModifiedBy.Key;
				ReturnValue[i].ModifiedBy.OptionListDefined = loList[i].ModifiedBy.OptionListDefined;
				ReturnValue[i].ModifiedBy.OptionListExclusive = loList[i].ModifiedBy.OptionListExclusive;
				ReturnValue[i].ModifiedBy.Mandatory = loList[i].ModifiedBy.Mandatory;
				ReturnValue[i].ModifiedBy.OptionListId = loList[i].ModifiedBy.OptionListId;
				ReturnValue[i].ModifiedBy.ResourceId = loList[i].ModifiedBy.ResourceId;
				ReturnValue[i].ModifiedBy.Modifiable = loList[i].ModifiedBy.Modifiable;
				ReturnValue[i].ModifiedBy.FieldLabel = loList[i].ModifiedBy.FieldLabel;
				ReturnValue[i].ModifiedBy.FieldName = loList[i].ModifiedBy.FieldName;
				ReturnValue[i].ModifiedBy.Tag = loList[i].ModifiedBy.Tag;
				// CurrentRate differs from the text and date fields: it carries DecimalPlaces,
				// MinimumValue and MaximumValue, and has no user-key flags or character limits.
				ReturnValue[i].CurrentRate.Modifiable = loList[i].CurrentRate.Modifiable;
				ReturnValue[i].CurrentRate.DecimalPlaces = loList[i].CurrentRate.DecimalPlaces;
				ReturnValue[i].CurrentRate.MaximumValue = loList[i].CurrentRate.MaximumValue;
				ReturnValue[i].CurrentRate.MinimumValue = loList[i].CurrentRate.MinimumValue;
				ReturnValue[i].CurrentRate.Value = loList[i].CurrentRate.Value;
				ReturnValue[i].CurrentRate.Key = loList[i].CurrentRate.Key;
				ReturnValue[i].CurrentRate.OptionListDefined = loList[i].CurrentRate.OptionListDefined;
				ReturnValue[i].CurrentRate.OptionListExclusive = loList[i].CurrentRate.OptionListExclusive;
				ReturnValue[i].CurrentRate.Mandatory = loList[i].CurrentRate.Mandatory;
				ReturnValue[i].CurrentRate.OptionListId = loList[i].CurrentRate.OptionListId;
				ReturnValue[i].CurrentRate.ResourceId = loList[i].CurrentRate.ResourceId;
				ReturnValue[i].CurrentRate.FieldLabel = loList[i].CurrentRate.FieldLabel;
				ReturnValue[i].CurrentRate.FieldName = loList[i].CurrentRate.FieldName;
				ReturnValue[i].CurrentRate.Tag = loList[i].CurrentRate.Tag;
				ReturnValue[i].CurrentRateEffectiveDate.NullPossible = loList[i].CurrentRateEffectiveDate.NullPossible;
				ReturnValue[i].CurrentRateEffectiveDate.TimeValue = loList[i].CurrentRateEffectiveDate.TimeValue;
				ReturnValue[i].CurrentRateEffectiveDate.DateValue = loList[i].CurrentRateEffectiveDate.DateValue;
				ReturnValue[i].CurrentRateEffectiveDate.Value = loList[i].CurrentRateEffectiveDate.Value;
				ReturnValue[i].CurrentRateEffectiveDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i].CurrentRateEffectiveDate.Key = loList[i].CurrentRateEffectiveDate.Key;
				ReturnValue[i].CurrentRateEffectiveDate.OptionListDefined = loList[i].CurrentRateEffectiveDate.OptionListDefined;
				ReturnValue[i].CurrentRateEffectiveDate.OptionListExclusive = loList[i].CurrentRateEffectiveDate.OptionListExclusive;
				ReturnValue[i].CurrentRateEffectiveDate.Mandatory = loList[i].CurrentRateEffectiveDate.Mandatory;
				ReturnValue[i].CurrentRateEffectiveDate.OptionListId = loList[i].CurrentRateEffectiveDate.OptionListId;
				ReturnValue[i].CurrentRateEffectiveDate.ResourceId = loList[i].CurrentRateEffectiveDate.ResourceId;
				ReturnValue[i].CurrentRateEffectiveDate.Modifiable = loList[i].CurrentRateEffectiveDate.Modifiable;
				ReturnValue[i].CurrentRateEffectiveDate.FieldLabel = loList[i].CurrentRateEffectiveDate.FieldLabel;
				ReturnValue[i].CurrentRateEffectiveDate.FieldName = loList[i].CurrentRateEffectiveDate.FieldName;
				ReturnValue[i].CurrentRateEffectiveDate.Tag = loList[i].CurrentRateEffectiveDate.Tag;
				ReturnValue[i].Requestor.MustBeUserOrGroupKey = loList[i].Requestor.MustBeUserOrGroupKey;
				ReturnValue[i].Requestor.MustBeUserKey = loList[i].Requestor.MustBeUserKey;
				ReturnValue[i].Requestor.MaximumCharacters = loList[i].Requestor.MaximumCharacters;
				ReturnValue[i].Requestor.MinimumCharacters = loList[i].Requestor.MinimumCharacters;
				ReturnValue[i].Requestor.Value = loList[i].Requestor.Value;
				ReturnValue[i].Requestor.Key = loList[i].Requestor.Key;
				ReturnValue[i].Requestor.OptionListDefined = loList[i].Requestor.OptionListDefined;
				ReturnValue[i].Requestor.OptionListExclusive = loList[i].Requestor.OptionListExclusive;
				ReturnValue[i].Requestor.Mandatory = loList[i].Requestor.Mandatory;
				ReturnValue[i].Requestor.OptionListId = loList[i].Requestor.OptionListId;
				ReturnValue[i].Requestor.ResourceId = loList[i].Requestor.ResourceId;
				ReturnValue[i].Requestor.Modifiable = loList[i].Requestor.Modifiable;
				ReturnValue[i].Requestor.FieldLabel = loList[i].Requestor.FieldLabel;
				ReturnValue[i].Requestor.FieldName = loList[i].Requestor.FieldName;
				ReturnValue[i].Requestor.Tag = loList[i].Requestor.Tag;
				// IsCorporateCurrency and Key sit on the currency itself rather than on a field
				// object, so each is copied in one assignment.
				ReturnValue[i].IsCorporateCurrency = loList[i].IsCorporateCurrency;
				ReturnValue[i].Key = loList[i].Key;
			}
		}
		catch (Valraria.Data.MxException mxE)
		{
			// If the MxException comes from CreateCurrencyAccess or ReadDefList, ReturnValue keeps
			// the caller's value, since the array is assigned only after the list has been read.
			bRetCode = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
			// Note: If exception is not of type Valraria.Data.MxException, let ASP.NET handle exception details.
		}
		return bRetCode;
	}

	/// <summary>
	/// Returns whatever string CampaignAccess.ReadKeyFieldSettings produces for the caller's login;
	/// this layer passes it through without parsing it.
	/// </summary>
	[WebMethod]
	public Boolean CampaignAccessReadKeyFieldSettings(
		string sLoginString
		,ref string ReturnValue
		,out ErrorMessage errMsg
		)
	{
		Boolean bRetCode = true;
		errMsg = null;
		try
		{
			Valraria.Data.AddressBookMaster oAddressBookMaster = this.GetAddressBookMaster();
			Valraria.Data.CampaignAccess campaignAccess = null;
			campaignAccess = oAddressBookMaster.CreateCampaignAccess(sLoginString);
			campaignAccess.PopulateFieldLabels = false;

			ReturnValue = campaignAccess.ReadKeyFieldSettings();
		}
		catch (Valraria.Data.MxException mxE)
		{
			bRetCode = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
			// Note: If exception is not of type Valraria.Data.MxException, let ASP.NET handle exception details.
		}
		return bRetCode;
	}

	// AddIn_AddEntry
	[WebMethod]
	public Boolean FavoriteListAccessAddIn_AddEntry(
		string sLoginString
		,int list
		,int dbid
		,int seqnum
		,out ErrorMessage errMsg
		)
	{
		// Adds an entry through FavoriteListAccess.AddIn_AddEntry; like the delete method it
		// returns no value, only success or an errMsg.
		Boolean bRetCode = true;
		errMsg = null;
		try
		{
			Valraria.Data.AddressBookMaster oAddressBookMaster = this.GetAddressBookMaster();
			Valraria.Data.FavoriteListAccess favoriteListAccess = null;
			favoriteListAccess = oAddressBookMaster.CreateFavoriteListAccess(sLoginString);
			favoriteListAccess.PopulateFieldLabels = false;

			// list, dbid and seqnum are three ints passed by position, so values swapped at a call
			// site still compile and nothing here detects them.
			favoriteListAccess.AddIn_AddEntry(list,dbid,seqnum);
		}
		catch (Valraria.Data.MxException mxE)
		{
			bRetCode = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
			// Note: If exception is not of type Valraria.Data.MxException, let ASP.NET handle exception details.
		}
		return bRetCode;
	}

	/// <summary>
	/// Reads the prefix string for sCurrencyKey through an OptionAccess bound to the login string,
	/// not through the CurrencyAccess that CurrencyAccessReadDefList uses.
	/// </summary>
	[WebMethod]
	public Boolean OptionAccessReadCurrencyPrefix(
		string sLoginString
		,string sCurrencyKey
		,ref string ReturnValue
		,out ErrorMessage errMsg
		)
	{
		Boolean bRetCode = true;
		errMsg = null;
		try
		{
			Valraria.Data.AddressBookMaster oAddressBookMaster = this.GetAddressBookMaster();
			Valraria.Data.OptionAccess loOpt = null;
			loOpt = oAddressBookMaster.CreateOptionAccess(sLoginString);
			loOpt.PopulateFieldLabels = false;

			// ReturnValue follows the same ref rule: unchanged if ReadCurrencyPrefix throws an
			// MxException.
			ReturnValue = loOpt.ReadCurrencyPrefix(
				sCurrencyKey
				);
		}
		catch (Valraria.Data.MxException mxE)
		{
			bRetCode = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
			// Note: If exception is not of type Valraria.Data.MxException, let ASP.NET handle exception details.
		}
		return bRetCode;
	}
}
