using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    #region MESSAGETASK METHODS

    #region MessageTask AccessRead Methods

    /// <summary>
    /// HTTP Web Service method to get the count of incomplete child items for the specified parentKey
    /// </summary>
    /// <param name="sLoginString">Valraria Login string</param>
    /// <param name="parentKey">incomplete child item key to be used for count</param>
    /// <param name="ReturnValue">Count of incomplete child items</param>
    /// <param name="errMsg">Error Message if Service Method fails</param>
    /// <returns>True : if success</returns>
    [WebMethod]
    public bool TaskAccessReadTaskCount(string sLoginString, string parentKey, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        // errMsg stays null on success and is set only in the catch block.
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = this.GetAddressBookMaster();
            TaskAccess ta = abMaster.CreateTaskAccess(sLoginString);
            // Field labels are not needed just to count tasks, so they are not populated.
            ta.PopulateFieldLabels = false;
            // ReturnValue is assigned only when the count is read without error, so a caller must
            // check the returned flag before trusting it.
            ReturnValue = ta.ReadTaskCount(parentKey);
        }
        catch (MxException ex)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bSuccess;
    }

    #endregion

    #endregion

}
