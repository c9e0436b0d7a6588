/*
 * Exposes two SOAP web methods that forward to Valraria.Data and turn an MxException into a false
 * return value plus a filled ErrorMessage. Both methods follow the same pattern. They set errMsg
 * to null, assume success, make the data call inside a try block, and copy the exception's
 * ErrorMessage and ErrorDetail if it throws. The group method also copies each returned group,
 * including its three nested field descriptors and its key, into web-service Group objects.
 * Exceptions other than MxException are not caught and leave the method unhandled.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    #region Address Book Master
    [WebMethod]
    public bool AddressBookMasterIsValrariaDBAuth(string dbServer, string dbName, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true and only the MxException handler clears it, so any normal completion
        // reports success.
        bool OperationSucceeded = true;
        // An out parameter must be assigned on every path, so callers always get null here when
        // the call succeeds.
        errMsg = null;
        try
        {
            // If the call throws, this assignment never happens and the caller's ReturnValue comes
            // back unchanged through the ref parameter.
            ReturnValue = Valraria.Data.AddressBookMaster.IsValrariaDBAuth(dbServer, dbName);
        }
        catch (Valraria.Data.MxException MxExceptionOrDerivative)
        {
            //Indicate error
            OperationSucceeded = false;

            //Build up error message
            errMsg = new ErrorMessage();
            // Only these two fields are copied from the exception, so the caller sees no other
            // exception data.
            errMsg.Detail = MxExceptionOrDerivative.ErrorDetail;
            errMsg.Message = MxExceptionOrDerivative.ErrorMessage;
        }
        // False means errMsg is set and ReturnValue holds no new result.
        return OperationSucceeded;
    }
    #endregion

    #region MxAccess
    [WebMethod]
    public bool MxAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        bool OperationSucceeded = true;
        errMsg = null;
        try
        {
            Valraria.Data.MxAccess mxAccess;
            // A new MxAccess is created for each request, so the setting below applies to this
            // call only.
            mxAccess = new Valraria.Data.MxAccess();
            // This is set before GetGroupListForLoggedInUser so the list is fetched with label
            // population turned off.
            mxAccess.PopulateFieldLabels = false;

            Valraria.Data.GroupList ResultList = mxAccess.GetGroupListForLoggedInUser(sLoginString);
            // The array is sized to the list count. An empty list yields a zero-length array with
            // success true, not null.
            ReturnValue = new Group[ResultList.Count];
            for (int i = 0; i < ResultList.Count; i++)
            {
                // The copies below rely on new Group() having created the nested InternalGroupId,
                // Name and Id objects, since their properties are assigned directly.
                ReturnValue[i] = new Group();
                // The same fifteen descriptor properties are copied in the same order for
                // InternalGroupId, Name and Id. Any property added to the descriptor must be added
                // to all three blocks.
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = ResultList[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = ResultList[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = ResultList[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = ResultList[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = ResultList[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = ResultList[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = ResultList[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = ResultList[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = ResultList[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = ResultList[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = ResultList[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = ResultList[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = ResultList[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = ResultList[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = ResultList[i].InternalGroupId.Tag;
                // The Name descriptor is copied with the same property list as InternalGroupId
                // above.
                ReturnValue[i].Name.MustBeUserOrGroupKey = ResultList[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = ResultList[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = ResultList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = ResultList[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = ResultList[i].Name.Value;
                ReturnValue[i].Name.Key = ResultList[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = ResultList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = ResultList[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = ResultList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = ResultList[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = ResultList[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = ResultList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = ResultList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = ResultList[i].Name.FieldName;
                ReturnValue[i].Name.Tag = ResultList[i].Name.Tag;
                // The Id descriptor is copied with the same property list again.
                ReturnValue[i].Id.MustBeUserOrGroupKey = ResultList[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = ResultList[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = ResultList[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = ResultList[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = ResultList[i].Id.Value;
                ReturnValue[i].Id.Key = ResultList[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = ResultList[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = ResultList[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = ResultList[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = ResultList[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = ResultList[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = ResultList[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = ResultList[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = ResultList[i].Id.FieldName;
                ReturnValue[i].Id.Tag = ResultList[i].Id.Tag;
                // The group's own Key sits on the group itself, outside the three descriptors, and
                // is copied separately.
                ReturnValue[i].Key = ResultList[i].Key;
            }
        }
        catch (Valraria.Data.MxException MxExceptionOrDerivative)
        {
            //Indicate error
            OperationSucceeded = false;

            //Build up error message
            errMsg = new ErrorMessage();
            // If the fetch throws before the array is built, ReturnValue keeps the caller's array,
            // so callers must check the return value first.
            errMsg.Detail = MxExceptionOrDerivative.ErrorDetail;
            errMsg.Message = MxExceptionOrDerivative.ErrorMessage;
        }

        return OperationSucceeded;
    }
    #endregion

}
