using System.Web;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// ValrariaWebServiceData is an XML web service that exposes various methods for manipulating and querying
/// Valraria data. The accessible methods are based on the Valraria.Data.Access class objects.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region ABENTRYACCESS CLASS MAPPINGS

    #region Manager

    /// <summary>
    /// Returns false with errMsg filled only when an MxException is thrown; any other exception
    /// type is not caught here and propagates to the web service caller.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessUpdateCompetitorsAndPartners(string sLoginString, string sourceKey, string targetKey, out ErrorMessage errMsg)
    {
        bool retVal = true;

        // The out parameter must be assigned on every path, so success leaves errMsg null.
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            AbEntryAccess access = abMaster.CreateAbEntryAccess(sLoginString);
            // Field labels are not needed for this update, so loading them is turned off.
            access.PopulateFieldLabels = false;
            access.UpdateCompetitorsAndPartners(sourceKey, targetKey);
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
    #endregion
    #endregion
}
