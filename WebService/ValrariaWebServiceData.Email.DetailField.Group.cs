/*
 * Exposes three web methods that each create an access object for the caller's login string from
 * the shared address book master, turn off field-label population, and make one call: setting an
 * email signature, reading a currency prefix, or removing group rights. Each returns true on
 * success. An MxException is caught and turned into false plus an ErrorMessage holding its detail
 * and message, while other exception types propagate to the caller.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    
    [WebMethod]
    public bool EmailAccessSetEmailSignature(
        string sLoginString,
        string signature, 
        out ErrorMessage errMsg)
    {
        bool retval = true;
        // As an out parameter, errMsg must be assigned on every path, so null here means no error
        // was raised.
        errMsg = null;
        
        try
        {
            AddressBookMaster MxApp = GetAddressBookMaster();
            EmailAccess objAccess = MxApp.CreateEmailAccess(sLoginString);
            
            objAccess.PopulateFieldLabels = false;
            
            objAccess.SetEmailSignature(signature);
        }
        catch (MxException ex)
        {
            // Only MxException is handled. Once it is caught, the signature call is treated as not
            // applied.
            retval = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retval;
    }
    
    [WebMethod]
    public bool DetailFieldAccessReadCurrencyPrefix(
        string sLoginString, 
        string sCurrencyKey, 
        ref string ReturnValue, 
        out ErrorMessage errMsg)
    {
        bool retval = true;
        errMsg = null;
        
        try
        {
            AddressBookMaster MxApp = GetAddressBookMaster();
            DetailFieldAccess objAccess = MxApp.CreateDetailFieldAccess(sLoginString);
            
            objAccess.PopulateFieldLabels = false;
            
            // ReturnValue is passed by ref, so if the read throws, it keeps whatever value the
            // caller sent in.
            ReturnValue = objAccess.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException ex)
        {
            retval = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retval;
    }
    
    [WebMethod]
    public bool GroupAccessRemoveGroupRights(
        string sLoginString, 
        string groupKey, 
        out ErrorMessage errMsg)
    {
        bool retval = true;
        errMsg = null;
        
        try
        {
            AddressBookMaster MxApp = GetAddressBookMaster();
            GroupAccess objAccess = MxApp.CreateGroupAccess(sLoginString);
            
            objAccess.PopulateFieldLabels = false;
            
            objAccess.RemoveGroupRights(groupKey);
        }
        catch (MxException ex)
        {
            retval = false;
            errMsg = new ErrorMessage();
            // The error is copied into a new ErrorMessage rather than the exception being
            // returned, so the client gets plain detail and message text.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retval;
    }
}
