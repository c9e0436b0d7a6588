/*
 * Exposes two web methods that each create a per-login access object from the address book master,
 * switch off field label population, and make one call on it. Each returns true on success, or
 * false with an ErrorMessage filled from a caught MxException; other exception types are not
 * caught here and propagate to the caller.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool CurrencyAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        bool retVal = true;
        // An out parameter must be assigned on every path, so null is set first and stays null on
        // success.
        errMsg = null;

        try
        {
            AddressBookMaster ABMaster = GetAddressBookMaster();
            CurrencyAccess objCurrencyAccess =
                ABMaster.CreateCurrencyAccess(sLoginString);

            objCurrencyAccess.PopulateFieldLabels = false;
            objCurrencyAccess.SetObjectCulture(sCultureString);
        }
        catch (MxException e)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return retVal;
    }
    [WebMethod]
    public bool CSCaseAccessCalculateCorporateCurrencyEquivalent( string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue , out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster ABMaster = GetAddressBookMaster();
            CSCaseAccess objCSCaseAccess =
                ABMaster.CreateCSCaseAccess(sLoginString);

            objCSCaseAccess.PopulateFieldLabels = false;
            // ReturnValue is passed by ref, so if the call throws, the caller keeps whatever value
            // it passed in.
            ReturnValue = objCSCaseAccess.CalculateCorporateCurrencyEquivalent(
                sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (MxException e)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return retVal;
    }
}
