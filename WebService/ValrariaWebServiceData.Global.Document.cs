/*
 * Two web methods wrap data-layer calls: one reads a string from a config file by section and key,
 * the other reads the announcement list for a login string and returns it as an Option array. Both
 * return true on success, with errMsg left null. When an MxException is thrown they return false
 * and copy its detail and message into errMsg.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region "MACONFIG.INI"
    [System.Web.Services.WebMethod]
    public bool GlobalAccessGetMaConfigString(string sFile, string sSection, string sKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        // errMsg is an out parameter, so it must be set on every path; null tells the caller there
        // was no error.
        errMsg = null;
        try
        {
            GlobalAccess dcGlobalAccess = null;
            dcGlobalAccess = new GlobalAccess();
            // ReturnValue is passed by ref, so if this call throws, the caller gets back the value
            // it passed in.
            ReturnValue = dcGlobalAccess.GetMaConfigString(sFile, sSection, sKey);
        }
        catch (MxException ex)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bReturnValue;
    }
    #endregion

    #region "Document Access"
    [System.Web.Services.WebMethod]
    public bool DocumentAccessReadAnnouncementList(string sLoginString, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster dcAddressBookMaster = GetAddressBookMaster();
            DocumentAccess dcDocumentAccess = dcAddressBookMaster.CreateDocumentAccess(sLoginString);
            dcDocumentAccess.PopulateFieldLabels = false;
            OptionList TempReturn = dcDocumentAccess.ReadAnnouncementList();
            // Each OptionList entry is copied field by field into a new Option, so an empty list
            // yields a zero-length array rather than null.
            ReturnValue = new Option[TempReturn.Count];
            for (int i = 0; i < TempReturn.Count; i++)
            {
                ReturnValue[i] = new Option();
                ReturnValue[i].Inactive = TempReturn[i].Inactive;
                ReturnValue[i].AlternateSortValue = TempReturn[i].AlternateSortValue;
                ReturnValue[i].FieldValue = TempReturn[i].FieldValue;
                ReturnValue[i].DisplayValue = TempReturn[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = TempReturn[i].InternalOptionListId;
                ReturnValue[i].OptionListId = TempReturn[i].OptionListId;
                ReturnValue[i].Key = TempReturn[i].Key;
            }
        }
        catch (MxException ex)
        {
            // Only MxException is turned into a false result; any other exception propagates out
            // of the web method.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bReturnValue;
    }
    #endregion
}
