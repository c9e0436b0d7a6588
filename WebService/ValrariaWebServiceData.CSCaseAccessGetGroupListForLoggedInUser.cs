/*
 * Exposes, as a web method, the groups returned for a login string. It gets an address-book
 * master, creates a case-access object for that login, asks it for the group list and copies each
 * entry into a Group array for the caller. For each group, the InternalGroupId, Name and Id fields
 * are copied property by property, followed by the group's Key. An MxException from the data layer
 * becomes a false return plus an ErrorMessage.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    #region CSCaseAccess
    #region Methods
    
    /// <summary>
    /// Returns true with errMsg null on success, or false with errMsg filled when the
    /// Valraria.Data layer throws an MxException. Only MxException is caught; other exceptions
    /// leave the method.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessGetGroupListForLoggedInUser(System.String sLoginString, 
                                      ref Group[] ReturnValue,
                                      out ErrorMessage errMsg)
    {
        // Starts as success; only the MxException handler sets it false, so reaching the end of
        // the try block means the call succeeded.
        bool blRetVal = true;
        // An out parameter must be assigned on every path, and null here is how the caller knows
        // no error occurred.
        errMsg = null;
        try
        {
            // The master is obtained first because the case-access object is created from it.
            AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
            
            // The same login string is used both to create the case-access object and to query it
            // below.
            CSCaseAccess csCaseAccess = addressBookMaster.CreateCSCaseAccess(sLoginString);
            // Set before the query, so whatever it changes is already in place when the list is
            // fetched.
            csCaseAccess.PopulateFieldLabels = false;
            
            GroupList objectLst = csCaseAccess.GetGroupListForLoggedInUser(sLoginString);
            // Sized to the list's count, so an empty list gives an empty array and a true return.
            // ReturnValue is replaced only here: an exception before this line leaves the caller's
            // array untouched, while one inside the loop leaves a partly filled array.
            ReturnValue = new Group[objectLst.Count];
            for (int i = 0; i < objectLst.Count; i++)
            {
                // Each element is a new Group, and the lines below set properties on the field
                // objects reached through it instead of handing data-layer objects to the caller.
                ReturnValue[i] = new Group();
                // Fifteen properties are copied per field, in the same order for InternalGroupId,
                // Name and Id. A property added to the field type is carried across only if a line
                // is added to each of the three blocks.
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = objectLst[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = objectLst[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = objectLst[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = objectLst[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = objectLst[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = objectLst[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = objectLst[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = objectLst[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = objectLst[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = objectLst[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = objectLst[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = objectLst[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = objectLst[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = objectLst[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = objectLst[i].InternalGroupId.Tag;
                // Name block: the same fifteen properties, in the same order as above.
                ReturnValue[i].Name.MustBeUserOrGroupKey = objectLst[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = objectLst[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = objectLst[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = objectLst[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = objectLst[i].Name.Value;
                ReturnValue[i].Name.Key = objectLst[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = objectLst[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = objectLst[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = objectLst[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = objectLst[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = objectLst[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = objectLst[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = objectLst[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = objectLst[i].Name.FieldName;
                ReturnValue[i].Name.Tag = objectLst[i].Name.Tag;
                // Id block: the same fifteen properties again.
                ReturnValue[i].Id.MustBeUserOrGroupKey = objectLst[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = objectLst[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = objectLst[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = objectLst[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = objectLst[i].Id.Value;
                ReturnValue[i].Id.Key = objectLst[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = objectLst[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = objectLst[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = objectLst[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = objectLst[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = objectLst[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = objectLst[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = objectLst[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = objectLst[i].Id.FieldName;
                ReturnValue[i].Id.Tag = objectLst[i].Id.Tag;
                // The group's own Key is copied last, outside the three field blocks.
                ReturnValue[i].Key = objectLst[i].Key;
            }
        }
        catch (MxException ex)
        {
            // Only this handler marks failure; any other exception type leaves the method without
            // reaching the return.
            blRetVal = false;
            errMsg = new ErrorMessage();
            // Detail and Message come from the exception's ErrorDetail and ErrorMessage.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // The caller should check this before using ReturnValue, since it may be unchanged or
        // partly filled when false.
        return blRetVal;
    }
    #endregion
    #endregion

}
