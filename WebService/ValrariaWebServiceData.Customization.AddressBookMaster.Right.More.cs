/*
 * Exposes four SOAP web methods that forward calls to the Valraria data layer's address book
 * master. Each method gets the master from GetAddressBookMaster and runs one operation. Three of
 * them first build an access object from the caller's login string, while the login method calls
 * the master directly. Results are copied into the ref ReturnValue field by field. The bool return
 * reports success: a Valraria.Data.MxException becomes a false result plus an ErrorMessage holding
 * its detail and message, and any other exception propagates to the caller.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{

    [WebMethod]
    public bool CustomizationAccessGetCustomizationStr(string sLoginString, int customizationId, string resourceId, ref CustomizationString ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success. Only the MxException handler below turns it false, and errMsg stays
        // null unless that handler runs.
        bool bRet = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();

            Valraria.Data.CustomizationAccess customizationAccess = addressBookMaster.CreateCustomizationAccess(sLoginString);
            // Field label population is switched off on the access object before it is queried, as
            // with every access object in these methods.
            customizationAccess.PopulateFieldLabels = false;

            // If this call throws, ReturnValue is never reassigned, so the caller gets back the
            // value it passed in.
            Valraria.Data.CustomizationString oCustomizationStr = customizationAccess.GetCustomizationStr(customizationId, resourceId);

            // A new object is built and each of the ten fields is copied across one by one, rather
            // than returning the data-layer object itself.
            ReturnValue = new CustomizationString();
            ReturnValue.LastModifyDate = oCustomizationStr.LastModifyDate;
            ReturnValue.ModifiedBy = oCustomizationStr.ModifiedBy;
            ReturnValue.Comment = oCustomizationStr.Comment;
            ReturnValue.Value = oCustomizationStr.Value;
            ReturnValue.DefaultValue = oCustomizationStr.DefaultValue;
            ReturnValue.ResourceId = oCustomizationStr.ResourceId;
            ReturnValue.ResourceType = oCustomizationStr.ResourceType;
            ReturnValue.CustomizationType = oCustomizationStr.CustomizationType;
            ReturnValue.CustomizationId = oCustomizationStr.CustomizationId;
            ReturnValue.Key = oCustomizationStr.Key;
        }
        catch (Valraria.Data.MxException exc)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }

        return bRet;
    }
    [WebMethod]
    public bool AddressBookMasterLoginValraria(string sAddressBookKey, string sUserId, string sPassword, bool bAdminAuthentication, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The credentials and the admin flag are passed straight through. If LoginValraria
            // throws an MxException, the assignment never happens and ReturnValue keeps the
            // caller's value.
            ReturnValue = addressBookMaster.LoginValraria(sAddressBookKey, sUserId, sPassword, bAdminAuthentication);
        }
        catch (Valraria.Data.MxException exc)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }

        return bRet;
    }
    [WebMethod]
    public bool RightAccessGetRightPermission(string sLoginString, string ownerKey, ref RightCodePermissions rightCode, ref SecurityPermissions ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();

            Valraria.Data.RightAccess rightAccess = addressBookMaster.CreateRightAccess(sLoginString);
            rightAccess.PopulateFieldLabels = false;

            // The caller's right code goes through a local into GetRightPermission. The local is
            // then assigned back to the ref parameter, so the caller receives whatever the local
            // holds after the call.
            Valraria.Data.RightCodePermissions getRightCode = rightCode;
            Valraria.Data.SecurityPermissions oSecurityPermissions = rightAccess.GetRightPermission(ownerKey, getRightCode);
            rightCode = getRightCode;

            // Only these six permission fields are copied from the data-layer result into the
            // returned object.
            ReturnValue = new SecurityPermissions();
            ReturnValue.Delete = oSecurityPermissions.Delete;
            ReturnValue.Modify = oSecurityPermissions.Modify;
            ReturnValue.Insert = oSecurityPermissions.Insert;
            ReturnValue.Read = oSecurityPermissions.Read;
            ReturnValue.RightCode = oSecurityPermissions.RightCode;
            ReturnValue.Key = oSecurityPermissions.Key;
        }
        catch (Valraria.Data.MxException exc)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }

        return bRet;
    }
    [WebMethod]
    public bool CSCaseAccessSetCSCaseAssignedModifiable(string sLoginString, bool bAssignedModifiable, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();

            Valraria.Data.CSCaseAccess csCaseAccess = addressBookMaster.CreateCSCaseAccess(sLoginString);
            csCaseAccess.PopulateFieldLabels = false;

            // This operation returns no value, so the bool result is the only sign that the
            // setting call finished without an MxException.
            csCaseAccess.SetCSCaseAssignedModifiable(bAssignedModifiable);
        }
        catch (Valraria.Data.MxException exc)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }

        return bRet;
    }
}
