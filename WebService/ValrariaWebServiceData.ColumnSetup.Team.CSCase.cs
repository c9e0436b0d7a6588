/*
 * Three web methods each get the shared address-book master, build an access object for the
 * caller's login string, turn off field-label population, and do one read or delete. Each returns
 * true on success. An MxException is turned into a false result plus an ErrorMessage holding its
 * detail and message, and other exceptions are not caught here.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool ColumnSetupAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
	    bool		bResult = true;
	    // errMsg is an out parameter and must be set on every path, so null here marks success.
	    errMsg = null;
	    try
	    {
		    AddressBookMaster	addressBookMaster = GetAddressBookMaster();
		    ColumnSetupAccess	columnSetupAccess = addressBookMaster.CreateColumnSetupAccess(sLoginString);
		    columnSetupAccess.PopulateFieldLabels = false;
		    // ReturnValue is ref, so if an exception is thrown before this line, the caller's
		    // value is left unchanged.
		    ReturnValue = columnSetupAccess.ReadCorporateCurrencyKey();
	    }
	    catch(MxException ex)
	    {
		    bResult = false;
		    errMsg = new ErrorMessage();
		    errMsg.Detail = ex.ErrorDetail;
		    errMsg.Message = ex.ErrorMessage;
	    }
	    return bResult;
    }

    [WebMethod]
    public bool TeamAccessDelete(string sLoginString, string teamKey, out ErrorMessage errMsg)
    {
	    bool		bResult = true;
	    errMsg = null;
	    try
	    {
		    AddressBookMaster	addressBookMaster = GetAddressBookMaster();
		    TeamAccess			teamAccess = addressBookMaster.CreateTeamAccess(sLoginString);
		    teamAccess.PopulateFieldLabels = false;
		    // Delete returns nothing here, so the true result alone reports success.
		    teamAccess.Delete(teamKey);
	    }
	    catch(MxException ex)
	    {
		    bResult = false;
		    errMsg = new ErrorMessage();
		    errMsg.Detail = ex.ErrorDetail;
		    errMsg.Message = ex.ErrorMessage;
	    }
	    return bResult;
    }

    [WebMethod]
    public bool CSCaseAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
	    bool		bResult = true;
	    errMsg = null;
	    try
	    {
		    AddressBookMaster	addressBookMaster = GetAddressBookMaster();
		    CSCaseAccess		csCaseAccess = addressBookMaster.CreateCSCaseAccess(sLoginString);
		    csCaseAccess.PopulateFieldLabels = false;
		    // A caller should read ReturnValue only when the result is true.
		    ReturnValue = csCaseAccess.GetLoggedInDbServer();
	    }
	    catch(MxException ex)
	    {
		    bResult = false;
		    errMsg = new ErrorMessage();
		    errMsg.Detail = ex.ErrorDetail;
		    errMsg.Message = ex.ErrorMessage;
	    }
	    return bResult;
    }
}
