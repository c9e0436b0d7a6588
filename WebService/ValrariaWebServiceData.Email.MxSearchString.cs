/*
 * Exposes two web methods with the same error pattern: each returns true and fills ReturnValue on
 * success. On an MxException it returns false and puts the exception's detail and message in
 * errMsg. Other exceptions are not caught. The first gets the logged-in database server for a
 * login string, and the second passes a key through MxSearchString.MakeKEY.
 */
using System.Web;
using System.Web.Services;
using System.Data.SqlClient;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    [WebMethod]
    public bool EmailAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool status = true;
        errMsg = null;
		try {
            var ab = GetAddressBookMaster();
            var acc = ab.CreateEmailAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            // If this throws, ReturnValue keeps the caller's value, because it is a ref parameter
            // that is assigned only here.
            ReturnValue = acc.GetLoggedInDbServer();
		} catch (MxException ex) {
            status = false;
            errMsg = new ErrorMessage();
            errMsg.Detail  = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
		} 
		
        return status;
    }
    

    [WebMethod]
    public bool MxSearchStringMakeKEY(string sKey, ref string ReturnValue, out ErrorMessage errMsg) {
        bool status = true;
        errMsg = null;
        try {
            ReturnValue = MxSearchString.MakeKEY(sKey);
        }catch (MxException ex){
             status = false;
             errMsg = new ErrorMessage();
            errMsg.Detail  = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return status;
    }
    
    
}
