/*
 * Exposes three web methods that each forward to a Valraria.Data call and report failure through a
 * bool result plus an out ErrorMessage instead of throwing. The two access methods get the
 * AddressBookMaster, create an access object for the given login string, switch off field label
 * population and then read. Only MxException is caught, and its ErrorDetail and ErrorMessage are
 * copied into errMsg.
 */
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using Valraria.Data;



public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    [WebMethod]
    public bool MxSearchStringMakeOR(string sOperand1, string sOperand2, string sOperand3, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        // errMsg is an out parameter, so it must be set before any return; null tells the caller
        // the call succeeded.
        errMsg = null;
        try
        {
            // If MakeOR throws an MxException, ReturnValue keeps whatever value the caller passed
            // in.
            ReturnValue = Valraria.Data.MxSearchString.MakeOR(sOperand1, sOperand2, sOperand3);
        }
        catch (Valraria.Data.MxException mxex)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxex.ErrorDetail;
            errMsg.Message = mxex.ErrorMessage;
        }
        return bRet;
    }

    [WebMethod]
    public bool EmailAccessReadAbEntryKeyListForEmailAddress(string sLoginString, string Email, ref ArrayList Clients, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            Valraria.Data.EmailAccess emailAccess = abm.CreateEmailAccess(sLoginString);
            emailAccess.PopulateFieldLabels = false;
            // Clients is passed by ref, so the read can fill or replace the caller's list.
            emailAccess.ReadAbEntryKeyListForEmailAddress( Email, ref Clients);
        }
        catch (Valraria.Data.MxException mxex)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxex.ErrorDetail;
            errMsg.Message = mxex.ErrorMessage;
        }
        return bRet;
    }

    [WebMethod]
    public bool CustomAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            Valraria.Data.CustomAccess caa = abm.CreateCustomAccess(sLoginString);
            caa.PopulateFieldLabels = false;
            ReturnValue = caa.ReadCorporateCurrencyKey();
        }
        catch (Valraria.Data.MxException mxex)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxex.ErrorDetail;
            errMsg.Message = mxex.ErrorMessage;
        }
        return bRet;
    }
}
