using System.Web;
using System.Web.Services;
using System.Web.Security;
using System.Collections.Specialized;

using Valraria.Data;

/// <summary>
/// Summary description for Valraria.WebService.Data
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    ///  Read a currency prefix 
    /// </summary>
    /// <param name="sLoginString"></param>
    /// <param name="sCurrencyKey"></param>
    /// <param name="ReturnValue"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    [WebMethod]
    public bool
        CustomizationAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg) {
        // Success is assumed up front. Only a caught MxException turns the result false, so any
        // other exception type escapes as a SOAP fault rather than as an ErrorMessage.
        bool bResult = true;
        // errMsg stays null on success, so callers should test the returned bool before reading
        // errMsg.
        errMsg = null;

        try {
            AddressBookMaster ab = GetAddressBookMaster();
            CustomizationAccess customAccess = ab.CreateCustomizationAccess(sLoginString);
            // Turned off before the read, so the access object skips populating field labels,
            // which this call does not return.
            customAccess.PopulateFieldLabels = false;
            // If the read throws, ReturnValue keeps whatever the caller sent in, because it is a
            // ref parameter.
            ReturnValue = customAccess.ReadCurrencyPrefix(sCurrencyKey);
        } catch (MxException mxErr) {
            bResult = false;

            // The exception's detail and message are copied into an ErrorMessage so the client
            // receives them in the response.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;

        }

        return bResult;
    }

    /// <summary>
    /// Sets the culture string for the resource.
    /// </summary>
    /// <param name="sLoginString"></param>
    /// <param name="sCultureString"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    [WebMethod]
    public bool
        ResourceAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg) {
        bool bResult = true;
        errMsg = null;

        try {
            AddressBookMaster ab = GetAddressBookMaster();
            ResourceAccess resAccess = ab.CreateResourceAccess(sLoginString);
            // As on the read path, field labels are not needed to set the culture.
            resAccess.PopulateFieldLabels = false;
            resAccess.SetObjectCulture(sCultureString);
        } catch (MxException mxErr) {
            bResult = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return bResult;
    }

    /// <summary>
    /// This function returns a list of the SQL collations currently supported by Valraria. 
    /// It is to be used when the administrator is getting ready to create a new Address Book and needs 
    /// to decide on which language collation the DB Server should initially have.
    /// </summary>
    /// <param name="ReturnValue"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    [WebMethod]
    public bool AddressBookMasterGetSupportedDBCollations(ref StringCollection ReturnValue, out ErrorMessage errMsg) {
        bool bResult = true;
        errMsg = null;
        try {
            // Static call that needs no address book instance or login string.
            ReturnValue = AddressBookMaster.GetSupportedDBCollations();
        } catch (MxException mxErr) {
            bResult = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return bResult;
    }

    /// <summary>
    /// Creates an Address Book with a default security model of Valraria DB authenticated.  
    /// This means that initially the System Administrator can only log into the system via a connection on 
    /// the machine that hosts the Valraria DB Server. 
    /// </summary>
    /// <param name="addressBookName"></param>
    /// <param name="dbName"></param>
    /// <param name="dbServer"></param>
    /// <param name="dbCollation"></param>
    /// <param name="ReturnValue"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    [WebMethod]
    public bool AddressBookMasterCreateAddressBookDBAuth(
        string addressBookName,
        string dbName,
        string dbServer,
        string dbCollation,
        ref string ReturnValue, out ErrorMessage errMsg) {
        bool bResult = true;
        errMsg = null;
        try {
            // ReturnValue is assigned only when creation returns. On MxException it is left as
            // passed in.
            ReturnValue =
            AddressBookMaster.CreateAddressBookDBAuth(addressBookName, dbName, dbServer, dbCollation);
        } catch (MxException mxErr) {
            bResult = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }
        return bResult;
    }
}
