/*
 * Returns, through a web method, the sorted and filtered user list from an option-access object
 * built from the login string, and turns a data-layer exception into false plus an error message.
 */
using System.Collections;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region OptionAccess methods
	[WebMethod]

    public bool OptionAccessGetSortedUsersFiltered(string sLoginString, ref System.Collections.ArrayList ReturnValue, out ErrorMessage errMsg)
    {
		bool bResult = true;
		// Stays null on success.
		errMsg = null;

        try
        {
            AddressBookMaster addBookMst = GetAddressBookMaster();
            OptionAccess optAccess = addBookMst.CreateOptionAccess(sLoginString);
            optAccess.PopulateFieldLabels = false;

            // If any earlier step throws, ReturnValue keeps the caller's value.
            ReturnValue = optAccess.GetSortedUsersFiltered();
        }
        catch (Valraria.Data.MxException mxEx)
        {
			// Only MxException is caught here; other exceptions propagate to the caller.
			bResult = false;
			errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return bResult;
    }
    #endregion
}
