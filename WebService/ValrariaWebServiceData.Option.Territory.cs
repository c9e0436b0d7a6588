using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true and sets ReturnValue on success. Only MxException is caught. It yields false
    /// with errMsg filled, and ReturnValue keeps whatever the caller passed in, since it is a ref
    /// parameter. Any other exception propagates.
    /// </summary>
    [WebMethod]
    public bool OptionAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSucceeded = true;
        // An out parameter must be assigned on every path; null tells the caller no error
        // occurred.
        errMsg = null;
        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();

            OptionAccess oOptionAccess = oAddressBookMaster.CreateOptionAccess(sLoginString);

            oOptionAccess.PopulateFieldLabels = false;
            ReturnValue = oOptionAccess.GetLoggedInUserKey();
        }
        catch (MxException se)
        {
            bSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = se.ErrorDetail;
            errMsg.Message = se.ErrorMessage;
        }
        return bSucceeded;
    }

    /// <summary>
    /// This function aligns the address book entries with their territories. 
    /// </summary>
    /// <param name="sLoginString">Login string\ObjectID </param>
    /// <param name="sSearchString">Address book search string</param>
    /// <param name="bOverwriteSetByManager">Indicates whether the Set by Manager flag should be overwritten</param>
    /// <param name="bResetOnly">Indicates whether it should only reset the Set by Manager flags;  If this is true then nothing else is aligned</param>
    [WebMethod]
    public bool TerritoryAccessAlignAbEntryList(string sLoginString, string sSearchString, bool bOverwriteSetByManager, bool bResetOnly, out ErrorMessage errMsg)
    {
        // Returns true with errMsg null on success. Only an MxException yields false with errMsg
        // filled; other exceptions propagate.
        bool bSucceeded = true;
        errMsg = null;
        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();

            TerritoryAccess territoryAccess = oAddressBookMaster.CreateTerritoryAccess(sLoginString);

            territoryAccess.PopulateFieldLabels = false;
            territoryAccess.AlignAbEntryList(sSearchString, bOverwriteSetByManager, bResetOnly);
        }
        catch (MxException se)
        {
            bSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = se.ErrorDetail;
            errMsg.Message = se.ErrorMessage;
        }
        return bSucceeded;
    }
}
