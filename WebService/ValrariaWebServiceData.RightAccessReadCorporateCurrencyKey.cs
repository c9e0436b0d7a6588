/*
 * Web method that reads a corporate currency key for a login string, returning success as a bool,
 * the key through ReturnValue and any MxException's text through errMsg.
 */
using System;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService 
{
    [WebMethod]
    public bool RightAccessReadCorporateCurrencyKey(string sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuccess = true;
        // Stays null on success; an out parameter must be assigned on every path.
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            RightAccess rightAccess = abMaster.CreateRightAccess(sLoginString);
            rightAccess.PopulateFieldLabels = false;

            // If an MxException is thrown first, ReturnValue keeps the caller's value because it
            // is passed by ref.
            ReturnValue = rightAccess.ReadCorporateCurrencyKey();
        }
        catch (MxException ex)
        {
            isSuccess = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return isSuccess;
    }
}
