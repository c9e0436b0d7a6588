/*
 * Exposes three web methods that each get the address book master, create a UDF or team access
 * object for the given login string, turn off field label population and forward a single call to
 * it. Each returns true on success; if an MxException is thrown, it returns false and copies the
 * exception's detail and message into errMsg.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region Instance Functions This is a list of functions not supported by metadata

    /// <summary>
    /// The bool return only reports success; the answer to the name check comes back through
    /// ReturnValue.
    /// </summary>
    [WebMethod]

    public bool UdfAccessIsOpportunityUdfSetupNameTakenInFolder(string sLoginString, string folderKey, string name, string ignoreKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool rval = true;
        // An out parameter must be assigned on every path, so null here marks the no-error case.
        errMsg = null;

        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            UdfAccess access = master.CreateUdfAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // If the call throws, ReturnValue keeps whatever value the caller passed in.
            ReturnValue = access.IsOpportunityUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        catch (MxException e)
        {
            // Only MxException is caught; any other exception propagates out of the web method.
            rval = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return rval;
    }

    [WebMethod]

    public bool UdfAccessUdfSetupMoveDown(string sLoginString, string udfSetupKey, out ErrorMessage errMsg)
    {
        bool rval = true;
        errMsg = null;

        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            UdfAccess access = master.CreateUdfAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // This call returns no value, so success shows only as a true result with a null
            // errMsg.
            access.UdfSetupMoveDown(udfSetupKey);
        }
        catch (MxException e)
        {
            rval = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return rval;
    }

    [WebMethod]

    public bool TeamAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        bool rval = true;
        errMsg = null;

        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            TeamAccess access = master.CreateTeamAccess(sLoginString);
            access.PopulateFieldLabels = false;

            access.SetObjectCulture(sCultureString);
        }
        catch (MxException e)
        {
            rval = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return rval;
    }

    #endregion
}
