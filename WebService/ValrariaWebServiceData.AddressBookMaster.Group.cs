/*
 * Exposes two web methods that pass their arguments to an AddressBookMaster from
 * GetAddressBookMaster: one creates an external login, the other deletes a group access record by
 * key. Each returns true on success; an MxException becomes false plus an ErrorMessage out value,
 * and any other exception is not caught here.
 */
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// This supplies Valraria Table API Web Service methods
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool AddressBookMasterExternalLoginCreate(string sContext, string sSubContext, string sAlternateRequiredCategory,
                                                     string sLastName, string sEmailAddress, string sPIN, string sUserId,
                                                     string sPassword, out ErrorMessage errMsg)
    {
        bool result = true;
        // The out parameter must be assigned on every path, so it starts as null and stays null
        // when the call succeeds.
        errMsg = null;

        try
        {
            AddressBookMaster mxdata = GetAddressBookMaster();
            mxdata.ExternalLoginCreate(sContext, sSubContext, sAlternateRequiredCategory, sLastName, sEmailAddress, sPIN, sUserId, sPassword);
        }
        catch (MxException e)
        {
            // Only MxException is handled; its detail and message are copied into errMsg.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return result;
    }

    [WebMethod]
    public bool GroupAccessDelete(string sLoginString, string groupKey, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;

        try
        {
            AddressBookMaster mxdata = GetAddressBookMaster();
            // The group access object is created from the caller's login string, then configured
            // before Delete is called.
            GroupAccess groupAccess = mxdata.CreateGroupAccess(sLoginString);            
            groupAccess.PopulateFieldLabels = false;            
            groupAccess.Delete(groupKey);
            
        }
        catch (MxException e)
        {
            // Same handling as the login method: false plus the exception's detail and message.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return result;
    }
}
