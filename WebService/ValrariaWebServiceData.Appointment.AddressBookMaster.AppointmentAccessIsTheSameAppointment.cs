using System.Web;
using System.Web.Services;

using Valraria.Data;

/// <summary>
/// Valraria Web service data interface.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Compares two keys to determine if they refer to the same appointment.  Reurns <code>true</code> if both keys refer to the same appointment, else <code>false</code>.
    /// </summary>
    /// <param name="Key1">A key to an appointment in the database.</param>
    /// <param name="Key2">Another key to an appointment in the database.</param>
    /// <returns><code>true</code> if both keys refer to the same appointment, else <code>false</code></returns>
    [WebMethod]
    public bool AppointmentAccessIsTheSameAppointment(string Key1, string Key2, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        // The bool result only reports success; the comparison outcome travels back in
        // ReturnValue, which keeps its incoming value when an MxException is thrown.
        bool returnVal = true;
        errMsg = null;

        try
        {
            // Only MxException is caught here; any other exception leaves this method uncaught
            // instead of becoming an ErrorMessage.
            ReturnValue = AppointmentAccess.IsTheSameAppointment(Key1, Key2);
        }
        catch (MxException ex)
        {
            // On failure errMsg carries the library's message and detail, while on success it
            // stays null, so callers should test the bool before reading errMsg.
            returnVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return returnVal;
    }

    /// <summary>
    /// Returns an array of CustomizationString objects.
    /// </summary>
    /// <param name="loginString">A valid login ID in the address book that should be used to determine which
    /// customizations are visible to the login ID.</param>
    /// <returns>An array of CustomizationString objects.</returns>
    /// <remarks>The Customization class is actually read only.  To populate Customization objects, this
    /// function was added to the interface.  Only properties that are not read only will be
    /// populated.  Only a 'get' accessor is implemented on the properties of the Customization class.
    /// </remarks>
    [WebMethod]
    public bool AddressBookMasterReadCustomizationStringList(int customizationId, string moduleName, string loginString, ref CustomizationString[] ReturnValue, out ErrorMessage errMsg)
    {
        // Same contract as the appointment comparison: the bool signals success, the data goes out
        // through ReturnValue, and errMsg is set only when an MxException is caught.
        bool returnVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            CustomizationStringList customStringList = abm.ReadCustomizationStringList(customizationId, moduleName, loginString);
            // The array is sized from the list count, so an empty list yields an empty array
            // rather than null; for example, 3 entries give indexes 0 to 2.
            ReturnValue = new CustomizationString[customStringList.Count];
            for (int i = 0; i < customStringList.Count; i++)
            {
                // Each entry is a fresh object filled field by field, so callers get plain copies
                // of the listed properties and not the library's own list items.
                ReturnValue[i] = new CustomizationString();

                // X: Valraria.Data.CustomizationString.LastModifyDate
                ReturnValue[i].LastModifyDate = customStringList[i].LastModifyDate;

                // X: Valraria.Data.CustomizationString.ModifiedBy
                ReturnValue[i].ModifiedBy = customStringList[i].ModifiedBy;

                // X: Valraria.Data.CustomizationString.Comment
                ReturnValue[i].Comment = customStringList[i].Comment;

                // X: Valraria.Data.CustomizationString.Value
                ReturnValue[i].Value = customStringList[i].Value;

                // X: Valraria.Data.CustomizationString.DefaultValue
                ReturnValue[i].DefaultValue = customStringList[i].DefaultValue;

                // X: Valraria.Data.CustomizationString.ResourceId
                ReturnValue[i].ResourceId = customStringList[i].ResourceId;

                // X: Valraria.Data.CustomizationString.ResourceType
                ReturnValue[i].ResourceType = customStringList[i].ResourceType;

                // X: Valraria.Data.CustomizationString.CustomizationType
                ReturnValue[i].CustomizationType = customStringList[i].CustomizationType;

                // X: Valraria.Data.CustomizationString.CustomizationId
                ReturnValue[i].CustomizationId = customStringList[i].CustomizationId;

                // X: Valraria.Data.MxObject.Key
                ReturnValue[i].Key = customStringList[i].Key;
            }
        }
        catch (MxException ex)
        {
            // If the read or copy throws partway, ReturnValue may hold a partly filled array, so
            // it should be ignored whenever false is returned.
            returnVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return returnVal;
    }
}
