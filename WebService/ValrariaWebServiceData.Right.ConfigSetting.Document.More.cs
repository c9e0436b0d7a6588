/*
 * Exposes four web operations that each follow the same path: build an access object for the
 * caller's login string from GetAddressBookMaster, switch off field-label population, make one
 * call, and pass the result back through a ref parameter. Success is reported by a true return
 * with errMsg left null. An MxException is turned into an ErrorMessage carrying its detail and
 * message, and the method returns false. Other exception types are not caught here.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// Summary description for RightAccessGetRightPrinting
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    [WebMethod]
    public bool RightAccessGetRightPrinting(string sLoginString, String ownerKey, ref RightCodePrintings rightCode, ref SecurityPrinting ReturnValue, out ErrorMessage errMsg) 
    {
        // The flag starts true, so the method returns false only when the catch block below runs.
        bool bFunctionResult = true;
        errMsg = null;
        try{
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
			RightAccess rightAccess = addressBookMaster.CreateRightAccess(sLoginString);
			rightAccess.PopulateFieldLabels = false;

            // The ref value goes through a local and is assigned back after the call, so the
            // caller's rightCode ends up holding whatever the local holds at that point.
            RightCodePrintings rightCode1 = rightCode;
            Valraria.Data.SecurityPrinting securityPrinting = rightAccess.GetRightPrinting(ownerKey, rightCode1);
            rightCode = rightCode1;
            // A new web-facing SecurityPrinting is built that carries only Access, RightCode and
            // Key from the Valraria.Data result.
            ReturnValue = new SecurityPrinting();
ReturnValue.Access = securityPrinting.Access;
ReturnValue.RightCode = securityPrinting.RightCode;
ReturnValue.Key = securityPrinting.Key;


        }
        catch (MxException e)
        {
            // Only MxException is handled, and in that case ReturnValue keeps the value the caller
            // passed in.
            bFunctionResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bFunctionResult;
    }

    [WebMethod]
    public bool ConfigSettingAccessGetMyWorkDayShowDashboards(string sLoginString, string sUserKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool bFunctionResult = true;
        errMsg = null;
        try{
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
			ConfigSettingAccess configSettingAccess = addressBookMaster.CreateConfigSettingAccess(sLoginString);
			configSettingAccess.PopulateFieldLabels = false;

            // If GetMyWorkDayShowDashboards throws MxException, ReturnValue is left as the caller
            // sent it.
            ReturnValue = configSettingAccess.GetMyWorkDayShowDashboards(sUserKey);
        }
        catch (MxException e)
        {
            bFunctionResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bFunctionResult;
    }

    [WebMethod]
    public bool DocumentAccessReadDocumentCount(string sLoginString, string parentKey, ref int ReturnValue, out ErrorMessage errMsg) 
    {
        bool bFunctionResult = true;
        errMsg = null;
        try{
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
			DocumentAccess documentAccess = addressBookMaster.CreateDocumentAccess(sLoginString);
			documentAccess.PopulateFieldLabels = false;
            // The count is explicitly cast to int before it goes into the ref parameter.
            ReturnValue = (int)documentAccess.ReadDocumentCount(parentKey);
        }
        catch (MxException e)
        {
            bFunctionResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bFunctionResult;
    }

    [WebMethod]
    public bool CampaignAccountAccessSetObjectCulture(string sLoginString, String sCultureString, out ErrorMessage errMsg) 
    { 
        bool bFunctionResult = true;
        errMsg = null;
        try{
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
			CampaignAccountAccess campaignAccountAccess = addressBookMaster.CreateCampaignAccountAccess(sLoginString);
			campaignAccountAccess.PopulateFieldLabels = false;

            // The culture is set on the access object created for this call, and the method keeps
            // no reference to it afterwards.
            campaignAccountAccess.SetObjectCulture(sCultureString);
        }
        catch (MxException e)
        {
            bFunctionResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bFunctionResult;
    }

}
