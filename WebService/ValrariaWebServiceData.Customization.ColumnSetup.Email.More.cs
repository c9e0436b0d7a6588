/*
 * Five web methods share one pattern: get the address book master, create an access object bound
 * to the caller's login string, turn off field-label population, run one operation, and report
 * success as a bool. Only MxException is caught; it becomes an ErrorMessage out parameter carrying
 * its detail and message, and any other exception leaves the method uncaught. Results go back
 * through ref parameters, so a caller sees them only when the operation itself returns. One method
 * also copies a group list into service-side Group objects field by field.
 */
using System.Web.Services;



public partial class ValrariaWebServiceData : WebService {

    /// <summary>
    /// Returns the groups of the logged-in user as Group objects built from the data-layer group
    /// list; the login string is used both to create the access object and as the query argument.
    /// </summary>
    [WebMethod]
    public bool CustomizationAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
	{
		bool bRetVal = true;
		errMsg = null;
		try
		{
			Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
			Valraria.Data.CustomizationAccess access = master.CreateCustomizationAccess(sLoginString);
			// Set before the query runs so it applies to that call, as in every method here.
			access.PopulateFieldLabels = false;
			Valraria.Data.GroupList groupList = access.GetGroupListForLoggedInUser(sLoginString);
			// The array is sized from Count, so zero groups yields an empty array rather than
			// null. If an exception occurs inside the loop, ReturnValue stays partly filled while
			// the method returns false.
			ReturnValue = new Group[groupList.Count];
			for (int i2 = 0; i2 < groupList.Count; ++i2)
			{
				// The copies below write into InternalGroupId, Name and Id of this new Group, so
				// they must exist once it is constructed; a null one would throw
				// NullReferenceException, which the MxException handler does not catch.
				ReturnValue[i2] = new Group();
				// Each of InternalGroupId, Name and Id gets the same fifteen properties copied one
				// by one, so a property added to these field types must be added to all three
				// blocks.
				ReturnValue[i2].InternalGroupId.MustBeUserOrGroupKey = groupList[i2].InternalGroupId.MustBeUserOrGroupKey;
				ReturnValue[i2].InternalGroupId.MustBeUserKey = groupList[i2].InternalGroupId.MustBeUserKey;
				ReturnValue[i2].InternalGroupId.MaximumCharacters = groupList[i2].InternalGroupId.MaximumCharacters;
				ReturnValue[i2].InternalGroupId.MinimumCharacters = groupList[i2].InternalGroupId.MinimumCharacters;
				ReturnValue[i2].InternalGroupId.Value = groupList[i2].InternalGroupId.Value;
				ReturnValue[i2].InternalGroupId.Key = groupList[i2].InternalGroupId.Key;
				ReturnValue[i2].InternalGroupId.OptionListDefined = groupList[i2].InternalGroupId.OptionListDefined;
				ReturnValue[i2].InternalGroupId.OptionListExclusive = groupList[i2].InternalGroupId.OptionListExclusive;
				ReturnValue[i2].InternalGroupId.Mandatory = groupList[i2].InternalGroupId.Mandatory;
				ReturnValue[i2].InternalGroupId.OptionListId = groupList[i2].InternalGroupId.OptionListId;
				ReturnValue[i2].InternalGroupId.ResourceId = groupList[i2].InternalGroupId.ResourceId;
				ReturnValue[i2].InternalGroupId.Modifiable = groupList[i2].InternalGroupId.Modifiable;
				ReturnValue[i2].InternalGroupId.FieldLabel = groupList[i2].InternalGroupId.FieldLabel;
				ReturnValue[i2].InternalGroupId.FieldName = groupList[i2].InternalGroupId.FieldName;
				ReturnValue[i2].InternalGroupId.Tag = groupList[i2].InternalGroupId.Tag;
				ReturnValue[i2].Name.MustBeUserOrGroupKey = groupList[i2].Name.MustBeUserOrGroupKey;
				ReturnValue[i2].Name.MustBeUserKey = groupList[i2].Name.MustBeUserKey;
				ReturnValue[i2].Name.MaximumCharacters = groupList[i2].Name.MaximumCharacters;
				ReturnValue[i2].Name.MinimumCharacters = groupList[i2].Name.MinimumCharacters;
				ReturnValue[i2].Name.Value = groupList[i2].Name.Value;
				ReturnValue[i2].Name.Key = groupList[i2].Name.Key;
				ReturnValue[i2].Name.OptionListDefined = groupList[i2].Name.OptionListDefined;
				ReturnValue[i2].Name.OptionListExclusive = groupList[i2].Name.OptionListExclusive;
				ReturnValue[i2].Name.Mandatory = groupList[i2].Name.Mandatory;
				ReturnValue[i2].Name.OptionListId = groupList[i2].Name.OptionListId;
				ReturnValue[i2].Name.ResourceId = groupList[i2].Name.ResourceId;
				ReturnValue[i2].Name.Modifiable = groupList[i2].Name.Modifiable;
				ReturnValue[i2].Name.FieldLabel = groupList[i2].Name.FieldLabel;
				ReturnValue[i2].Name.FieldName = groupList[i2].Name.FieldName;
				ReturnValue[i2].Name.Tag = groupList[i2].Name.Tag;
				ReturnValue[i2].Id.MustBeUserOrGroupKey = groupList[i2].Id.MustBeUserOrGroupKey;
				ReturnValue[i2].Id.MustBeUserKey = groupList[i2].Id.MustBeUserKey;
				ReturnValue[i2].Id.MaximumCharacters = groupList[i2].Id.MaximumCharacters;
				ReturnValue[i2].Id.MinimumCharacters = groupList[i2].Id.MinimumCharacters;
				ReturnValue[i2].Id.Value = groupList[i2].Id.Value;
				ReturnValue[i2].Id.Key = groupList[i2].Id.Key;
				ReturnValue[i2].Id.OptionListDefined = groupList[i2].Id.OptionListDefined;
				ReturnValue[i2].Id.OptionListExclusive = groupList[i2].Id.OptionListExclusive;
				ReturnValue[i2].Id.Mandatory = groupList[i2].Id.Mandatory;
				ReturnValue[i2].Id.OptionListId = groupList[i2].Id.OptionListId;
				ReturnValue[i2].Id.ResourceId = groupList[i2].Id.ResourceId;
				ReturnValue[i2].Id.Modifiable = groupList[i2].Id.Modifiable;
				ReturnValue[i2].Id.FieldLabel = groupList[i2].Id.FieldLabel;
				ReturnValue[i2].Id.FieldName = groupList[i2].Id.FieldName;
				ReturnValue[i2].Id.Tag = groupList[i2].Id.Tag;
				// The group's own Key is copied after its three field objects.
				ReturnValue[i2].Key = groupList[i2].Key;
			}
		}
		catch(Valraria.Data.MxException ex)
		{
			// False tells the caller to read errMsg; on success errMsg stays null as set at the
			// start.
			bRetVal = false;
			errMsg = new ErrorMessage(); 
			errMsg.Detail = ex.ErrorDetail; 
			errMsg.Message = ex.ErrorMessage;
		}
		return bRetVal;
	}
    /// <summary>
    /// Passes the sorted user list through unchanged as an object; the bool and errMsg are the only
    /// results.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessSetSortedUserList(
        string sLoginString,
        object pSortedUserList,
        out ErrorMessage errMsg)
	{
		bool bRetVal = true;
		errMsg = null;
		try
		{
			Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
			Valraria.Data.ColumnSetupAccess access = master.CreateColumnSetupAccess(sLoginString);
			access.PopulateFieldLabels = false;
			access.SetSortedUserList(pSortedUserList);
		}
		catch(Valraria.Data.MxException ex)
		{
			bRetVal = false;
			errMsg = new ErrorMessage(); 
			errMsg.Detail = ex.ErrorDetail; 
			errMsg.Message = ex.ErrorMessage;
		}
		return bRetVal;
	}
    /// <summary>
    /// Forwards the parent key and both flags unchanged to the email access object and returns its
    /// chosen address.
    /// </summary>
    [WebMethod]
    public bool EmailAccessGetBestEmailAddress(string sLoginString, string sParentKey, bool bCheckAll, bool bInherit, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bRetVal = true;
		errMsg = null;
		try
		{
			Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
			Valraria.Data.EmailAccess access = master.CreateEmailAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// If GetBestEmailAddress throws, this assignment never runs and ReturnValue keeps the
			// caller's value.
			ReturnValue = access.GetBestEmailAddress(sParentKey, bCheckAll, bInherit);
		}
		catch(Valraria.Data.MxException ex)
		{
			bRetVal = false;
			errMsg = new ErrorMessage(); 
			errMsg.Detail = ex.ErrorDetail; 
			errMsg.Message = ex.ErrorMessage;
		}
		return bRetVal;
	}
    /// <summary>
    /// Converts an amount in the given currency to its corporate-currency equivalent. The effective
    /// date travels as a string and is not parsed or checked here.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
	{
		bool bRetVal = true;
		errMsg = null;
		try
		{
			Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
			Valraria.Data.ColumnSetupAccess access = master.CreateColumnSetupAccess(sLoginString);
			access.PopulateFieldLabels = false;
			ReturnValue = access.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
		}
		catch(Valraria.Data.MxException ex)
		{
			bRetVal = false;
			errMsg = new ErrorMessage(); 
			errMsg.Detail = ex.ErrorDetail; 
			errMsg.Message = ex.ErrorMessage;
		}
		return bRetVal;
	}
    /// <summary>
    /// Stores a new description for one UDF setup table item found by its key; nothing is returned
    /// except success and errMsg.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessSetUdfSetupTableItemDescription(string sLoginString, string udfSetupTableItemKey, string description,out ErrorMessage errMsg)
	{
		bool bRetVal = true;
		errMsg = null;
		try
		{
			Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
			Valraria.Data.DetailFieldAccess access = master.CreateDetailFieldAccess(sLoginString);
			access.PopulateFieldLabels = false;
			access.SetUdfSetupTableItemDescription(udfSetupTableItemKey,description);
		}
		catch(Valraria.Data.MxException ex)
		{
			bRetVal = false;
			errMsg = new ErrorMessage(); 
			errMsg.Detail = ex.ErrorDetail; 
			errMsg.Message = ex.ErrorMessage;
		}
		return bRetVal;
	}
}
