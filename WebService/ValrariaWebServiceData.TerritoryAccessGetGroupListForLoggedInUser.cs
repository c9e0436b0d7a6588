/*
 * Returns the groups visible to the user identified by a login string, as a web-service result.
 * The login string builds a TerritoryAccess from the address book master and is then passed again
 * to fetch that user's GroupList. Each list entry is copied field by field into a new Group array
 * handed back through the ref parameter. A Valraria.Data.MxException becomes a false return plus
 * an ErrorMessage; any other exception is not caught here and leaves the method.
 */
using Valraria.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

/// <summary>
/// This web service provides access to sets of data within the Valraria database.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// The bool result reports success, ReturnValue carries the groups, and errMsg is set only on
    /// failure. For example, a user with three groups gets true, a three-element array and a null
    /// errMsg.
    /// </summary>
    [WebMethod]
    public bool TerritoryAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        // Success is the default, so only the MxException handler can turn the result false.
        bool bSuccess = true;
        // An out parameter must be assigned on every path, so it is cleared before any call that
        // could throw.
        errMsg = null;
        try
        {
            AddressBookMaster moAbMaster = GetAddressBookMaster();
            // The same login string both creates the access object and names the user whose groups
            // are fetched.
            TerritoryAccess objTerritoryAccess = moAbMaster.CreateTerritoryAccess(sLoginString);
            // Set before the fetch so that the setting is in effect when the group list is built.
            objTerritoryAccess.PopulateFieldLabels = false;
            GroupList resultGroupList = objTerritoryAccess.GetGroupListForLoggedInUser(sLoginString);

            // The array is sized from the list count, so an empty list yields an empty array and
            // still returns true. ReturnValue is replaced at this point, so an MxException thrown
            // during the copy leaves the caller with this new, partly filled array.
            ReturnValue = new Group[resultGroupList.Count];
            for (int i = 0; i < resultGroupList.Count; ++i)
            {
                // The copy below writes into the InternalGroupId, Name and Id members of this new
                // Group, so it relies on Group's constructor having created them.
                ReturnValue[i] = new Group();
                {
                    // Each of the three fields gets the same fifteen properties: limits, value,
                    // key, option-list settings, flags, label, name and tag.
                    ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = resultGroupList[i].InternalGroupId.MustBeUserOrGroupKey;
                    ReturnValue[i].InternalGroupId.MustBeUserKey = resultGroupList[i].InternalGroupId.MustBeUserKey;
                    ReturnValue[i].InternalGroupId.MaximumCharacters = resultGroupList[i].InternalGroupId.MaximumCharacters;
                    ReturnValue[i].InternalGroupId.MinimumCharacters = resultGroupList[i].InternalGroupId.MinimumCharacters;
                    ReturnValue[i].InternalGroupId.Value = resultGroupList[i].InternalGroupId.Value;
                    ReturnValue[i].InternalGroupId.Key = resultGroupList[i].InternalGroupId.Key;
                    ReturnValue[i].InternalGroupId.OptionListDefined = resultGroupList[i].InternalGroupId.OptionListDefined;
                    ReturnValue[i].InternalGroupId.OptionListExclusive = resultGroupList[i].InternalGroupId.OptionListExclusive;
                    ReturnValue[i].InternalGroupId.Mandatory = resultGroupList[i].InternalGroupId.Mandatory;
                    ReturnValue[i].InternalGroupId.OptionListId = resultGroupList[i].InternalGroupId.OptionListId;
                    ReturnValue[i].InternalGroupId.ResourceId = resultGroupList[i].InternalGroupId.ResourceId;
                    ReturnValue[i].InternalGroupId.Modifiable = resultGroupList[i].InternalGroupId.Modifiable;
                    ReturnValue[i].InternalGroupId.FieldLabel = resultGroupList[i].InternalGroupId.FieldLabel;
                    ReturnValue[i].InternalGroupId.FieldName = resultGroupList[i].InternalGroupId.FieldName;
                    ReturnValue[i].InternalGroupId.Tag = resultGroupList[i].InternalGroupId.Tag;

                    ReturnValue[i].Name.MustBeUserOrGroupKey = resultGroupList[i].Name.MustBeUserOrGroupKey;
                    ReturnValue[i].Name.MustBeUserKey = resultGroupList[i].Name.MustBeUserKey;
                    ReturnValue[i].Name.MaximumCharacters = resultGroupList[i].Name.MaximumCharacters;
                    ReturnValue[i].Name.MinimumCharacters = resultGroupList[i].Name.MinimumCharacters;
                    ReturnValue[i].Name.Value = resultGroupList[i].Name.Value;
                    ReturnValue[i].Name.Key = resultGroupList[i].Name.Key;
                    ReturnValue[i].Name.OptionListDefined = resultGroupList[i].Name.OptionListDefined;
                    ReturnValue[i].Name.OptionListExclusive = resultGroupList[i].Name.OptionListExclusive;
                    ReturnValue[i].Name.Mandatory = resultGroupList[i].Name.Mandatory;
                    ReturnValue[i].Name.OptionListId = resultGroupList[i].Name.OptionListId;
                    ReturnValue[i].Name.ResourceId = resultGroupList[i].Name.ResourceId;
                    ReturnValue[i].Name.Modifiable = resultGroupList[i].Name.Modifiable;
                    ReturnValue[i].Name.FieldLabel = resultGroupList[i].Name.FieldLabel;
                    ReturnValue[i].Name.FieldName = resultGroupList[i].Name.FieldName;
                    ReturnValue[i].Name.Tag = resultGroupList[i].Name.Tag;

                    ReturnValue[i].Id.MustBeUserOrGroupKey = resultGroupList[i].Id.MustBeUserOrGroupKey;
                    ReturnValue[i].Id.MustBeUserKey = resultGroupList[i].Id.MustBeUserKey;
                    ReturnValue[i].Id.MaximumCharacters = resultGroupList[i].Id.MaximumCharacters;
                    ReturnValue[i].Id.MinimumCharacters = resultGroupList[i].Id.MinimumCharacters;
                    ReturnValue[i].Id.Value = resultGroupList[i].Id.Value;
                    ReturnValue[i].Id.Key = resultGroupList[i].Id.Key;
                    ReturnValue[i].Id.OptionListDefined = resultGroupList[i].Id.OptionListDefined;
                    ReturnValue[i].Id.OptionListExclusive = resultGroupList[i].Id.OptionListExclusive;
                    ReturnValue[i].Id.Mandatory = resultGroupList[i].Id.Mandatory;
                    ReturnValue[i].Id.OptionListId = resultGroupList[i].Id.OptionListId;
                    ReturnValue[i].Id.ResourceId = resultGroupList[i].Id.ResourceId;
                    ReturnValue[i].Id.Modifiable = resultGroupList[i].Id.Modifiable;
                    ReturnValue[i].Id.FieldLabel = resultGroupList[i].Id.FieldLabel;
                    ReturnValue[i].Id.FieldName = resultGroupList[i].Id.FieldName;
                    ReturnValue[i].Id.Tag = resultGroupList[i].Id.Tag;

                    // The group's own Key is copied apart from the Key of each field.
                    ReturnValue[i].Key = resultGroupList[i].Key;
                }
            }
        }
        catch (Valraria.Data.MxException exception)
        {
            // Only the exception's ErrorDetail and ErrorMessage reach the caller.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }

        // A false return means errMsg holds the failure details.
        return bSuccess;
    }
}
