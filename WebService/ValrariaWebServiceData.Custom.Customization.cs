/*
 * Exposes two web methods on a partial ASMX service that each get an AddressBookMaster, create an
 * access object from the caller's login string, turn off field-label population and delegate one
 * operation: reading the logged-in database server, or updating a customization. Both return true
 * on success; an MxException makes them return false with an ErrorMessage holding its detail and
 * message, while other exception types pass through uncaught.
 */
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// ReturnValue is ref, so if anything throws before the assignment the caller's own value comes
    /// back unchanged.
    /// </summary>
    [WebMethod]
    public bool CustomAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;

        // errMsg is out and must be set on every path; null here is what tells the caller the call
        // succeeded.
        errMsg = null;
        try
        {
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            CustomAccess CustomAccess = AddressBookMaster.CreateCustomAccess(sLoginString);
            CustomAccess.PopulateFieldLabels = false;
            ReturnValue = CustomAccess.GetLoggedInDbServer();
        }
        catch (MxException MxEx)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxEx.ErrorDetail;
            errMsg.Message = MxEx.ErrorMessage;
        }
        return result;
    }

    [WebMethod]
    public bool CustomizationAccessUpdateCustomization(string sLoginString, ref Customization customization, out ErrorMessage errMsg)
    {
        bool result = true;

        errMsg = null;
        try
        {
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            CustomizationAccess CustomizationAccess = AddressBookMaster.CreateCustomizationAccess(sLoginString);
            CustomizationAccess.PopulateFieldLabels = false;

            // The wire-format customization is copied into a fresh data object, because
            // UpdateCustomization takes the Valraria.Data type.
            Valraria.Data.Customization ValrariaCustomization = new Valraria.Data.Customization();

            // A null or empty key leaves the new object's default key in place; ResetKey only runs
            // when the caller sent one.
            if (customization.Key != null && customization.Key.Length > 0)
                ValrariaCustomization.ResetKey(customization.Key);
            if (customization.Description != null)
                ValrariaCustomization.Description = customization.Description;
            // The id is copied unconditionally, since it is the field the update is keyed on.
            ValrariaCustomization.CustomizationId = customization.CustomizationId;
            CustomizationAccess.UpdateCustomization(ValrariaCustomization);

            // The static XML tag names are copied onto the ref parameter so the client receives
            // them alongside the updated record.
            customization.XmlTag_Customization = Valraria.Data.Customization.XmlTag_Customization;
            customization.XmlTag_Customization_ID = Valraria.Data.Customization.XmlTag_Customization_ID;
            customization.XmlTag_Description = Valraria.Data.Customization.XmlTag_Description;
            customization.XmlTag_Customization_Entities = Valraria.Data.Customization.XmlTag_Customization_Entities;
            customization.XmlTag_Customization_Entity = Valraria.Data.Customization.XmlTag_Customization_Entity;
            customization.XmlTag_Class = Valraria.Data.Customization.XmlTag_Class;
            customization.XmlTag_String = Valraria.Data.Customization.XmlTag_String;
            customization.XmlTag_Resource_Category = Valraria.Data.Customization.XmlTag_Resource_Category;
            customization.XmlTag_Resource_ID = Valraria.Data.Customization.XmlTag_Resource_ID;
            customization.XmlTag_Default_Value = Valraria.Data.Customization.XmlTag_Default_Value;
            customization.XmlTag_Custom_Value = Valraria.Data.Customization.XmlTag_Custom_Value;
            customization.XmlTag_Comment = Valraria.Data.Customization.XmlTag_Comment;
            customization.XmlTag_Modify_By = Valraria.Data.Customization.XmlTag_Modify_By;
            customization.XmlTag_Last_Modify_Date = Valraria.Data.Customization.XmlTag_Last_Modify_Date;
            customization.XmlTag_Customization_Strings = Valraria.Data.Customization.XmlTag_Customization_Strings;
            customization.XmlTag_Type = Valraria.Data.Customization.XmlTag_Type;
            customization.XmlTag_Version = Valraria.Data.Customization.XmlTag_Version;
            // These values are read back from the data object after UpdateCustomization, so the
            // caller sees whatever it holds then, such as the modify date and user.
            customization.LastModifyDate = ValrariaCustomization.LastModifyDate;
            customization.ModifiedBy = ValrariaCustomization.ModifiedBy;
            customization.Description = ValrariaCustomization.Description;
            customization.CustomizationId = ValrariaCustomization.CustomizationId;
            customization.Key = ValrariaCustomization.Key;
        }
        catch (MxException MxEx)
        {
            // If the exception comes from UpdateCustomization or earlier, none of the copy-back
            // lines ran, so the caller's customization returns as sent.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxEx.ErrorDetail;
            errMsg.Message = MxEx.ErrorMessage;
        }
        return result;
    }
}
