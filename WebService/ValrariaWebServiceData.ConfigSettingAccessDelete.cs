using System; 

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Delete a configuration setting record identified by unique key and user
    /// </summary>
    /// <param name="sLoginString">String containing user login string</param>
    /// <param name="sKey">Name of key to delete</param>
    /// <param name="errMsg">Error message object, when exception occures</param>
    /// <returns>Returns True if no errors are encountered, False otherwise</returns>
    [System.Web.Services.WebMethod()]
    public bool ConfigSettingAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg)
   {
        // Starts true so that any path not reaching the MxException handler reports success.
        bool bOpSuccess = true;
        // An out parameter must be assigned on every path; it stays null on success.
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster oAbm = GetAddressBookMaster();
            Valraria.Data.ConfigSettingAccess oCsa = oAbm.CreateConfigSettingAccess(sLoginString);

            // Field labels are switched off before Delete.
            oCsa.PopulateFieldLabels = false;
            oCsa.Delete(sKey);
        }
        catch (Valraria.Data.MxException eMxEx)
        {
            // Only MxException is caught here; any other exception type propagates to the caller.
            bOpSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = eMxEx.ErrorDetail;
            errMsg.Message = eMxEx.ErrorMessage;
        }

        return bOpSuccess;
   }
}
