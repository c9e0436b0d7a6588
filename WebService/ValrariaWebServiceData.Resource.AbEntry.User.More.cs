/*
 * Exposes address-book, user and resource operations as SOAP web methods on a partial web service
 * class. Each method gets the AddressBookMaster, creates an access object bound to the caller's
 * login string, turns off field-label population and calls one operation; credential validation
 * instead calls a static method. Results come back through ref parameters. The bool return only
 * reports whether an MxException was caught, in which case its detail and message are copied into
 * errMsg instead of propagating.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;




public partial class ValrariaWebServiceData : System.Web.Services.WebService {
   
    [WebMethod]
    public bool ResourceAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool b_ret = true;
        // errMsg is an out parameter, so it must be assigned on every path; null here means
        // success.
        errMsg = null;
        try
        {
            AddressBookMaster myABMaster = GetAddressBookMaster();
            ResourceAccess resourceAccess = myABMaster.CreateResourceAccess(sLoginString);
            resourceAccess.PopulateFieldLabels = false;
            // If the read throws, this assignment never runs and the caller's ReturnValue is left
            // as passed in.
            ReturnValue = resourceAccess.ReadCorporateCurrencyKey();
        }
        catch (MxException mxExcep)
        {
            // Only MxException is handled; any other exception type escapes to the web service
            // runtime.
            b_ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxExcep.ErrorDetail;
            errMsg.Message = mxExcep.ErrorMessage;
        }
            
        return b_ret;
    }

    [WebMethod]
    public bool AbEntryAccessChangeExternalPassword(string sLoginString, string sAbEntryKey, string sOldPassword, string sNewPassword, out ErrorMessage errMsg)
    {
        bool b_ret = true;
        errMsg = null;
        try
        {
            AddressBookMaster myABMaster = GetAddressBookMaster();
            AbEntryAccess abEntryAccess = myABMaster.CreateAbEntryAccess(sLoginString);
            abEntryAccess.PopulateFieldLabels = false;
            // Only the success flag reports the outcome; the method returns no value of its own.
            abEntryAccess.ChangeExternalPassword(sAbEntryKey, sOldPassword, sNewPassword);
        }
        catch (MxException mxExcep)
        {
            b_ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxExcep.ErrorDetail;
            errMsg.Message = mxExcep.ErrorMessage;
        }
        return b_ret;
    }

    [WebMethod]
    public bool UserAccessGetUserEmailAddress(string sLoginString, string userKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool b_ret = true;
        errMsg = null;
        try
        {
            AddressBookMaster myABMaster = GetAddressBookMaster();
            UserAccess userAccess = myABMaster.CreateUserAccess(sLoginString);
            userAccess.PopulateFieldLabels = false;
            // userKey selects whose address is read, while sLoginString only identifies the
            // caller's session.
            ReturnValue = userAccess.GetUserEmailAddress(userKey);
        }
        catch (MxException mxExcep)
        {
            b_ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxExcep.ErrorDetail;
            errMsg.Message = mxExcep.ErrorMessage;
        }
        return b_ret;
    }

    [WebMethod]
    public bool UserAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        bool b_ret = true;
        errMsg = null;
        try
        {
            AddressBookMaster myABMaster = GetAddressBookMaster();
            UserAccess userAccess = myABMaster.CreateUserAccess(sLoginString);
            userAccess.PopulateFieldLabels = false;
            userAccess.SetObjectCulture(sCultureString);
        }
        catch (MxException mxExcep)
        {
            b_ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxExcep.ErrorDetail;
            errMsg.Message = mxExcep.ErrorMessage;
        }
        return b_ret;
    }
    

    [WebMethod]
    public bool AddressBookMasterValidateCredential(string dbName, string dbServer, string loginName, string password, 
                                                    ref bool isAdmin, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool b_ret = true;
        errMsg = null;
        try
        {
            // Called statically, so no access object or login string is involved. isAdmin is
            // passed by ref for the callee to set, and ReturnValue carries the validation result,
            // which is separate from b_ret: b_ret can be true while ReturnValue is false.
            ReturnValue = AddressBookMaster.ValidateCredential(dbName, dbServer, loginName, password, ref isAdmin);
        }
        catch (MxException mxExcep)
        {
            b_ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxExcep.ErrorDetail;
            errMsg.Message = mxExcep.ErrorMessage;
        }
        return b_ret;
    }
}
