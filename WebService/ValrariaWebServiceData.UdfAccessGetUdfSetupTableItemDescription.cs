using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;

using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Get a udf setup table item description from its key
    /// </summary>
    /// <param name="sLoginString">ValrariaCrm Login String.<br /> Must be Serial1;Serial2;UsernameOrganization;Password where Serial1 is a valid ValrariaCrm Serial Number, Serial2 is a valid DataLock Serial Number.</param>
    /// <param name="udfSetupTableItemKey">A valid ValrariaCrm UdfSetupTableItem.Key</param>
    /// <param name="ReturnValue">The Description of the UdfSetupTableItem. Only set if the return value is true.</param>
    /// <param name="errMsg">Contains the full error message in the case that a ValrariaCrm Data.MxException was thrown.</param>
    /// <returns>true if Udf Setup Table Item Description is found; otherwise false</returns>
    [WebMethod]
    public bool UdfAccessGetUdfSetupTableItemDescription(string sLoginString, string udfSetupTableItemKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Stays true unless an MxException is caught; any other exception type is not caught here
        // and propagates to the caller.
        bool rc = true;
        // An out parameter must be assigned on every path, so it starts as null and is only filled
        // in when an MxException is caught.
        errMsg = null;
        try
        {

            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.UdfAccess udfAccess = addressBookMaster.CreateUdfAccess(sLoginString);

            // Only the item description is needed, so field labels are not populated.
            udfAccess.PopulateFieldLabels = false;
            ReturnValue = udfAccess.GetUdfSetupTableItemDescription(udfSetupTableItemKey);

        }
        catch (Valraria.Data.MxException ex)
        {
            // ReturnValue is left as the caller passed it when the data layer fails.
            rc = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;

        }
        return rc;
    }

}
