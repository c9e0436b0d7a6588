/*
 * Exposes seven web methods, each forwarding one call from a web-service client to an access
 * object in the Valraria.Data layer. Every method follows the same path: fetch the address book
 * master, create an access object for the caller's login string, turn off field label population,
 * run one operation, and copy any result into a ref parameter. An MxException becomes a false
 * return plus an ErrorMessage carrying the exception's detail and message. Any other exception is
 * not caught and leaves the method. On success errMsg stays null and the method returns true.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    [WebMethod]
    public bool AbEntryAccessSetDefaultStartupViewLastSearchCatalog(string sLoginString, out ErrorMessage errMsg) {
        // retVal starts true and only the catch block clears it, so the bool result means the
        // access call completed without an MxException.
        bool retVal = true;
        // An out parameter must be assigned on every path, and null here is what callers receive
        // when the call succeeds.
        errMsg = null;

        try {
            AddressBookMaster abMaster = GetAddressBookMaster();
            AbEntryAccess access = abMaster.CreateAbEntryAccess(sLoginString);
            // Label population is turned off before the single operation runs, as in every method
            // in this class.
            access.PopulateFieldLabels = false;

            access.SetDefaultStartupViewLastSearchCatalog();

        } catch (MxException ex) {
            retVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retVal;
    }

    [WebMethod]
    public bool CSCaseAccessSetCSCaseDefaultResponseTime(string sLoginString, int iTime, string sUnit, out ErrorMessage errMsg) {
        bool retVal = true;
        errMsg = null;

        try {
            AddressBookMaster abMaster = GetAddressBookMaster();
            CSCaseAccess access = abMaster.CreateCSCaseAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // iTime and sUnit are passed through unchanged, with no range or unit check at this
            // level.
            access.SetCSCaseDefaultResponseTime(iTime, sUnit);

        } catch (MxException ex) {
            retVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retVal;
    }

    [WebMethod]
    public bool UdfAccessGetShowTreeViewSetting(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg) {
        bool retVal = true;
        errMsg = null;

        try {
            AddressBookMaster abMaster = GetAddressBookMaster();
            UdfAccess access = abMaster.CreateUdfAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // The setting is written straight into the ref parameter; the method's own bool return
            // reports only success or failure.
            ReturnValue = access.GetShowTreeViewSetting();

        } catch (MxException ex) {
            retVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retVal;
    }

    [WebMethod]
    public bool CustomizationAccessGetCustomization(string sLoginString, int customizationId, ref Customization ReturnValue, out ErrorMessage errMsg) {
        bool retVal = true;
        errMsg = null;

        try {
            AddressBookMaster abMaster = GetAddressBookMaster();
            CustomizationAccess access = abMaster.CreateCustomizationAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // If GetCustomization returns null, the property reads below throw an exception that
            // is not an MxException, so it is not turned into an ErrorMessage.
            Valraria.Data.Customization retCustomization = access.GetCustomization(customizationId);

            // The returned Customization is a separate type from Valraria.Data.Customization, so
            // it is built field by field. The tag names are copied from type-level members of the
            // data class, so the client receives them alongside the values.
            ReturnValue = new Customization();
            ReturnValue.XmlTag_Customization = Valraria.Data.Customization.XmlTag_Customization;
            ReturnValue.XmlTag_Customization_ID = Valraria.Data.Customization.XmlTag_Customization_ID;
            ReturnValue.XmlTag_Description = Valraria.Data.Customization.XmlTag_Description;
            ReturnValue.XmlTag_Customization_Entities = Valraria.Data.Customization.XmlTag_Customization_Entities;
            ReturnValue.XmlTag_Customization_Entity = Valraria.Data.Customization.XmlTag_Customization_Entity;
            ReturnValue.XmlTag_Class = Valraria.Data.Customization.XmlTag_Class;
            ReturnValue.XmlTag_String = Valraria.Data.Customization.XmlTag_String;
            ReturnValue.XmlTag_Resource_Category = Valraria.Data.Customization.XmlTag_Resource_Category;
            ReturnValue.XmlTag_Resource_ID = Valraria.Data.Customization.XmlTag_Resource_ID;
            ReturnValue.XmlTag_Default_Value = Valraria.Data.Customization.XmlTag_Default_Value;
            ReturnValue.XmlTag_Custom_Value = Valraria.Data.Customization.XmlTag_Custom_Value;
            ReturnValue.XmlTag_Comment = Valraria.Data.Customization.XmlTag_Comment;
            ReturnValue.XmlTag_Modify_By = Valraria.Data.Customization.XmlTag_Modify_By;
            ReturnValue.XmlTag_Last_Modify_Date = Valraria.Data.Customization.XmlTag_Last_Modify_Date;
            ReturnValue.XmlTag_Customization_Strings = Valraria.Data.Customization.XmlTag_Customization_Strings;
            ReturnValue.XmlTag_Type = Valraria.Data.Customization.XmlTag_Type;
            ReturnValue.XmlTag_Version = Valraria.Data.Customization.XmlTag_Version;
            // Only these five instance values are carried across from the data object; anything
            // else it holds is not returned.
            ReturnValue.LastModifyDate = retCustomization.LastModifyDate;
            ReturnValue.ModifiedBy = retCustomization.ModifiedBy;
            ReturnValue.Description = retCustomization.Description;
            ReturnValue.CustomizationId = retCustomization.CustomizationId;
            ReturnValue.Key = retCustomization.Key;
        } catch (MxException ex) {
            retVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retVal;
    }

    [WebMethod]
    public bool NoteAccessIsFullTextSearchingSupported(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg) {
        bool retVal = true;
        errMsg = null;

        try {
            AddressBookMaster abMaster = GetAddressBookMaster();
            NoteAccess access = abMaster.CreateNoteAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // The answer comes from the note access object for this login and is returned through
            // the ref parameter.
            ReturnValue = access.IsFullTextSearchingSupported();

        } catch (MxException ex) {
            retVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retVal;
    }

    [WebMethod]
    public bool EmailAccessSetEmailSignatureOptions(string sLoginString, bool enableAutoSignature, bool enableForForwardReply, out ErrorMessage errMsg) {
        bool retVal = true;
        errMsg = null;

        try {
            AddressBookMaster abMaster = GetAddressBookMaster();
            EmailAccess access = abMaster.CreateEmailAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // Both flags are forwarded together in one call, so a client must send the current
            // value of the flag it does not mean to change.
            access.SetEmailSignatureOptions(enableAutoSignature, enableForForwardReply);

        } catch (MxException ex) {
            retVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retVal;
    }

    [WebMethod]
    public bool DocumentAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg) {
        bool retVal = true;
        errMsg = null;

        try {
            AddressBookMaster abMaster = GetAddressBookMaster();
            DocumentAccess access = abMaster.CreateDocumentAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // sKey is passed through unchanged; whether a missing key raises an MxException
            // depends on DocumentAccess.Delete.
            access.Delete(sKey);

        } catch (MxException ex) {
            retVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retVal;
    }

}
