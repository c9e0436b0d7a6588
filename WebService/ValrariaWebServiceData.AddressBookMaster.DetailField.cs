/*
 * Exposes two SOAP web methods that each get the address book master, call one of its lookups, and
 * pass the text back through a ref parameter, returning true on success or false with an
 * ErrorMessage built from a caught MxException.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;
using System.Data.SqlClient;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region AddressBookMaster Webmethods
    [WebMethod]
    public bool AddressBookMasterGetCurrentAddressBookName(ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        // An out parameter must be set on every path, so success returns a null errMsg.
        errMsg = null;
        try
        {	
	    AddressBookMaster ABM = GetAddressBookMaster();
	    ReturnValue = ABM.GetCurrentAddressBookName();
        }
        catch (MxException mx)
        {
            // Only MxException is turned into a false result; any other exception escapes the
            // method, and ReturnValue keeps the caller's value.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mx.ErrorDetail;
            errMsg.Message = mx.ErrorMessage;
        }
        return result;
    }
    #endregion

    #region DetailFieldAccess Webmethods
    [WebMethod]
    public bool DetailFieldAccessGetKeyFieldDefinitionListDescription(string sLoginString, string sKeyFieldDefinitionList, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {	
	    AddressBookMaster ABM = GetAddressBookMaster();
	    DetailFieldAccess DFA = ABM.CreateDetailFieldAccess (sLoginString);
	    // Label population is switched off before the description is requested.
	    DFA.PopulateFieldLabels = false;
	    ReturnValue = DFA.GetKeyFieldDefinitionListDescription(sKeyFieldDefinitionList);
        }
        catch (MxException mx)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mx.ErrorDetail;
            errMsg.Message = mx.ErrorMessage;
        }
        return result;
    }
    #endregion
}
