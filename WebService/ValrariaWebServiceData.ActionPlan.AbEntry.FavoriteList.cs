/*
 * Exposes three web methods that share one pattern: get the AddressBookMaster, create an access
 * object for the login string, set PopulateFieldLabels to false, make a single call, and return
 * true. An MxException is caught and turned into an ErrorMessage holding its ErrorDetail and
 * ErrorMessage, and the method returns false. Other exception types are not caught here. Only the
 * group-list method reshapes its result, copying each returned group into a new Group object
 * property by property.
 */
using System.Web.Services;
using System.Xml.Schema;
using Valraria.Data;


public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// Returns the login's groups through ReturnValue. If the MxException is thrown by the access
    /// calls before the array is built, ReturnValue keeps whatever value the caller passed in.
    /// </summary>
    [WebMethod]
    public bool ActionPlanAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        // errMsg is an out parameter, so it must be assigned on every path; null here means no
        // error, and the catch block replaces it.
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            ActionPlanAccess access = abm.CreateActionPlanAccess(sLoginString);
            // The flag is set before the query so that it applies to the
            // GetGroupListForLoggedInUser call below.
            access.PopulateFieldLabels = false;
            GroupList mxRet = access.GetGroupListForLoggedInUser(sLoginString);
            // The array is sized to the list count, so an empty list yields a zero-length array
            // rather than null, and the loop never runs.
            ReturnValue = new Group[mxRet.Count];
            for (int i = 0; i < mxRet.Count; i++)
            {
                // Each slot gets a new Group, and its InternalGroupId, Name and Id field objects
                // each receive the same fifteen properties from the source. A property added to
                // these field objects reaches the client only if it is also copied in all three
                // blocks.
                ReturnValue[i] = new Group();
				ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = mxRet[i].InternalGroupId.MustBeUserOrGroupKey;
				ReturnValue[i].InternalGroupId.MustBeUserKey = mxRet[i].InternalGroupId.MustBeUserKey;
				ReturnValue[i].InternalGroupId.MaximumCharacters = mxRet[i].InternalGroupId.MaximumCharacters;
				ReturnValue[i].InternalGroupId.MinimumCharacters = mxRet[i].InternalGroupId.MinimumCharacters;
				ReturnValue[i].InternalGroupId.Value = mxRet[i].InternalGroupId.Value;
				ReturnValue[i].InternalGroupId.Key = mxRet[i].InternalGroupId.Key;
				ReturnValue[i].InternalGroupId.OptionListDefined = mxRet[i].InternalGroupId.OptionListDefined;
				ReturnValue[i].InternalGroupId.OptionListExclusive = mxRet[i].InternalGroupId.OptionListExclusive;
				ReturnValue[i].InternalGroupId.Mandatory = mxRet[i].InternalGroupId.Mandatory;
				ReturnValue[i].InternalGroupId.OptionListId = mxRet[i].InternalGroupId.OptionListId;
				ReturnValue[i].InternalGroupId.ResourceId = mxRet[i].InternalGroupId.ResourceId;
				ReturnValue[i].InternalGroupId.Modifiable = mxRet[i].InternalGroupId.Modifiable;
				ReturnValue[i].InternalGroupId.FieldLabel = mxRet[i].InternalGroupId.FieldLabel;
				ReturnValue[i].InternalGroupId.FieldName = mxRet[i].InternalGroupId.FieldName;
				ReturnValue[i].InternalGroupId.Tag = mxRet[i].InternalGroupId.Tag;
				ReturnValue[i].Name.MustBeUserOrGroupKey = mxRet[i].Name.MustBeUserOrGroupKey;
				ReturnValue[i].Name.MustBeUserKey = mxRet[i].Name.MustBeUserKey;
				ReturnValue[i].Name.MaximumCharacters = mxRet[i].Name.MaximumCharacters;
				ReturnValue[i].Name.MinimumCharacters = mxRet[i].Name.MinimumCharacters;
				ReturnValue[i].Name.Value = mxRet[i].Name.Value;
				ReturnValue[i].Name.Key = mxRet[i].Name.Key;
				ReturnValue[i].Name.OptionListDefined = mxRet[i].Name.OptionListDefined;
				ReturnValue[i].Name.OptionListExclusive = mxRet[i].Name.OptionListExclusive;
				ReturnValue[i].Name.Mandatory = mxRet[i].Name.Mandatory;
				ReturnValue[i].Name.OptionListId = mxRet[i].Name.OptionListId;
				ReturnValue[i].Name.ResourceId = mxRet[i].Name.ResourceId;
				ReturnValue[i].Name.Modifiable = mxRet[i].Name.Modifiable;
				ReturnValue[i].Name.FieldLabel = mxRet[i].Name.FieldLabel;
				ReturnValue[i].Name.FieldName = mxRet[i].Name.FieldName;
				ReturnValue[i].Name.Tag = mxRet[i].Name.Tag;
				ReturnValue[i].Id.MustBeUserOrGroupKey = mxRet[i].Id.MustBeUserOrGroupKey;
				ReturnValue[i].Id.MustBeUserKey = mxRet[i].Id.MustBeUserKey;
				ReturnValue[i].Id.MaximumCharacters = mxRet[i].Id.MaximumCharacters;
				ReturnValue[i].Id.MinimumCharacters = mxRet[i].Id.MinimumCharacters;
				ReturnValue[i].Id.Value = mxRet[i].Id.Value;
				ReturnValue[i].Id.Key = mxRet[i].Id.Key;
				ReturnValue[i].Id.OptionListDefined = mxRet[i].Id.OptionListDefined;
				ReturnValue[i].Id.OptionListExclusive = mxRet[i].Id.OptionListExclusive;
				ReturnValue[i].Id.Mandatory = mxRet[i].Id.Mandatory;
				ReturnValue[i].Id.OptionListId = mxRet[i].Id.OptionListId;
				ReturnValue[i].Id.ResourceId = mxRet[i].Id.ResourceId;
				ReturnValue[i].Id.Modifiable = mxRet[i].Id.Modifiable;
				ReturnValue[i].Id.FieldLabel = mxRet[i].Id.FieldLabel;
				ReturnValue[i].Id.FieldName = mxRet[i].Id.FieldName;
				ReturnValue[i].Id.Tag = mxRet[i].Id.Tag;
				// The group's own Key is copied after the three field blocks. Any new top-level
				// Group property would need its own line like this one.
				ReturnValue[i].Key = mxRet[i].Key;
            }
        }
        catch (MxException mxEx)
        {
            // The bool result is the caller's success signal; errMsg is only non-null when this
            // branch runs.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return retVal;
    }
	
    /// <summary>
    /// Passes sourceKey, targetKey, addressIndex and deleteSource to CopyAddress unchanged, so
    /// their meaning and range checks come from that call. Its string result is returned through
    /// ReturnValue.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessCopyAddress(string sLoginString, string sourceKey, string targetKey, int addressIndex, bool deleteSource, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            AbEntryAccess access = abm.CreateAbEntryAccess(sLoginString);
            access.PopulateFieldLabels = false;
            ReturnValue = access.CopyAddress(sourceKey, targetKey, addressIndex, deleteSource);
        }
        catch (MxException mxEx)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return retVal;
    }

	
    /// <summary>
    /// Has no ReturnValue, so the caller learns of success only from the returned bool and a null
    /// errMsg.
    /// </summary>
    [WebMethod]
    public bool FavoriteListAccessRemoveAllEntriesFromFavoriteList(string sLoginString, string sFavoriteListKey, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            FavoriteListAccess access = abm.CreateFavoriteListAccess(sLoginString);
            access.PopulateFieldLabels = false;
            access.RemoveAllEntriesFromFavoriteList(sFavoriteListKey);
        }
        catch (MxException mxEx)
        {
            // Errors are reported the same way as in the other two methods, so a client can share
            // one error-handling path for all three.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return retVal;
    }

	
}
