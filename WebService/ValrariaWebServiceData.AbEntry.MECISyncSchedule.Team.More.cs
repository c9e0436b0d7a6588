/*
 * Exposes web methods that each get the address book master, create an access object for the
 * caller's login string, turn off field label population, and run one operation. Each method
 * returns true with a null error on success. When the access layer throws MxException, it returns
 * false and copies the exception's detail and message into the out ErrorMessage. Other exception
 * types are not caught here and propagate to the caller. The customization insert copies a
 * web-side object into a data-layer object and back.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    [WebMethod]
    public bool AbEntryAccessUpdateOrderDesk(string sLoginString, string sourceKey, string targetKey, out ErrorMessage errMsg)
    {
        bool bResult = true;
        // An out parameter must be assigned on every path, so it starts null and stays null unless
        // an MxException is caught.
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            AbEntryAccess oAbEntryAccess = oAddressBookMaster.CreateAbEntryAccess(sLoginString);
            // Set before the operation runs, so the operation runs with field label population
            // off.
            oAbEntryAccess.PopulateFieldLabels = false;

            // Both keys go to the access layer unchanged; no check for null or empty is made here.
            oAbEntryAccess.UpdateOrderDesk(sourceKey, targetKey);
        }
        catch (MxException e)
        {
            // Any failure reported as MxException becomes a false result instead of an exception
            // reaching the web caller.
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }

    [WebMethod]
    public bool MECISyncScheduleAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            MECISyncScheduleAccess oMECISyncScheduleAccess = oAddressBookMaster.CreateMECISyncScheduleAccess(sLoginString);
            oMECISyncScheduleAccess.PopulateFieldLabels = false;

            oMECISyncScheduleAccess.SetObjectCulture(sCultureString);
        }
        catch (MxException e)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }

    [WebMethod]
    public bool TeamAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            TeamAccess oTeamAccess = oAddressBookMaster.CreateTeamAccess(sLoginString);
            oTeamAccess.PopulateFieldLabels = false;

            // ReturnValue is passed by ref, so if ReadCorporateCurrencyKey throws, the caller gets
            // back the value it sent in.
            ReturnValue = oTeamAccess.ReadCorporateCurrencyKey();
        }
        catch (MxException e)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }

    [WebMethod]
    public bool CustomizationAccessInsertCustomizationStr(string sLoginString, ref CustomizationString customizationStr, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            CustomizationAccess oCustomizationAccess = oAddressBookMaster.CreateCustomizationAccess(sLoginString);
            oCustomizationAccess.PopulateFieldLabels = false;

            Valraria.Data.CustomizationString oCustomizationString = new Valraria.Data.CustomizationString();
            // The key is applied only when it is non-empty, so a null or "" key leaves the new
            // object's own default key in place.
            if (customizationStr.Key != null && customizationStr.Key.Length > 0) oCustomizationString.ResetKey(customizationStr.Key);
            // Null strings are skipped so the new object keeps its defaults instead of being
            // overwritten with null.
            if (customizationStr.Comment != null) oCustomizationString.Comment = customizationStr.Comment;
            if (customizationStr.Value != null) oCustomizationString.Value = customizationStr.Value;
            if (customizationStr.DefaultValue != null) oCustomizationString.DefaultValue = customizationStr.DefaultValue;
            if (customizationStr.ResourceId != null) oCustomizationString.ResourceId = customizationStr.ResourceId;
            // ResourceType and CustomizationId have no null check, so they are always copied.
            oCustomizationString.ResourceType = customizationStr.ResourceType;
            if (customizationStr.CustomizationType != null) oCustomizationString.CustomizationType = customizationStr.CustomizationType;
            oCustomizationString.CustomizationId = customizationStr.CustomizationId;


            oCustomizationAccess.InsertCustomizationStr(oCustomizationString);

            // The copy-back includes LastModifyDate, ModifiedBy and Key, which were not sent in,
            // so the caller sees the values held after the insert. If the insert throws, this
            // block is skipped and customizationStr keeps what the caller passed.
            customizationStr.LastModifyDate = oCustomizationString.LastModifyDate;
            customizationStr.ModifiedBy = oCustomizationString.ModifiedBy;
            customizationStr.Comment = oCustomizationString.Comment;
            customizationStr.Value = oCustomizationString.Value;
            customizationStr.DefaultValue = oCustomizationString.DefaultValue;
            customizationStr.ResourceId = oCustomizationString.ResourceId;
            customizationStr.ResourceType = oCustomizationString.ResourceType;
            customizationStr.CustomizationType = oCustomizationString.CustomizationType;
            customizationStr.CustomizationId = oCustomizationString.CustomizationId;
            customizationStr.Key = oCustomizationString.Key;
        }
        catch (MxException e)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }
}
